/*
 * Supplies fixed connection settings as static methods: a port number, a remote host-and-port
 * string, a version string and endpoint URLs. Every URL method except Login1 appends a handler
 * path to the base address from getServe, so changing that one return value moves them all. Login1
 * and RemoteIP are literal and must be edited on their own.
 */
using System;

namespace setup
{
    public class Config
    {
        public static int Port()
        {
            return 8001;
        }

        public static string RemoteIP()
        {
            // Host and port in one string with no scheme, unlike the URL methods below.
            return "203.0.113.10:8010";
        }

        /*软件版本*/
        public static string Version()
        {
            return "1.6.0.6";
        }

        public static string getServe()
        {
            // The trailing slash is needed because each caller appends a path that has no leading
            // slash, so without it host and path would run together.
            return "http://vi16.courses.example/";
        }
        public static string Login()
        {
            return getServe() + "AuthorVerifyNew619.ashx";
        }
        public static string Login1()
        {
            return "http://www.courses.example/AuthorVerifyNew619.ashx";
        }
        

        public static string Code()
        {
            return getServe() + "GetCodeNew.ashx";
        }

        public static string ListCode()
        {
            return getServe() + "GetCouseListNew.ashx";
        }

        //激活课程
        public static string ActivaTing()
        {
            return getServe() + "SCcardHandler.ashx";
        }

        //课程重播
        public static string BackListCode()
        {
            return getServe() + "GetRangeCouseList.ashx";
        }

        /*检查计算机当天是否被禁用*/
        public static string IsDisabledComputer()
        {
            return getServe()+"IsDisabledComputer.ashx";
        }

        //本机信息删除检查
        public static string IsDeleteCode()
        {
            return getServe() + "isdeletecode.ashx";
        }
        //错误提交
        public static string CaptureError()
        {
            return getServe() + "CaptureError.ashx";
        }
        public static string uploading()//记录的API
        {
            return getServe() + "collect-video-play-record.aspx";
        }
    }
}
