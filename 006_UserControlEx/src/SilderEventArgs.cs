/*
 * Event payload whose one public flag, set at construction, records which source raised it.
 */
using System;

namespace UserControlEx {
	public class SilderEventArgs : EventArgs{
		/// <summary>
		/// "True"表示移动,"False"表示滚动条触发
		/// </summary>
		public bool IsMouse;
		public SilderEventArgs(bool isMouse) {
			IsMouse = isMouse;
		}
	}
}
