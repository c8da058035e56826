/*
 * Three EventArgs payloads whose constructors copy each argument unchecked into public, writable
 * fields, so a null name passes straight through.
 */
using System;

namespace UserControlEx {
	public class TreeViewEventArgs : EventArgs{
		public int ID;
		public int BackID;
		public string Name;
		/// <summary>
		/// 将要移动的ID或将要停留的ID
		/// </summary>
		/// <param name="ID">ID</param>
		/// <param name="BackID">开始ID</param>
		/// <param name="Name">名称</param>
		public TreeViewEventArgs(int ID,int BackID,string Name){
			this.ID = ID;
			this.BackID = BackID;
			this.Name = Name;
		}
	}
	public class ScrollBarEventArgs : EventArgs{
		/// <summary>
		/// 滚动条值
		/// </summary>
		public int Value;
		/// <summary>
		/// 控件名称
		/// </summary>
		public string Name;
		/// <summary>
		/// The arguments come name first, then value, which is the reverse of the field order
		/// above.
		/// </summary>
		public ScrollBarEventArgs(string Name,int Value){
			this.Name = Name;
			this.Value = Value;
		}
	}
	public class MouseDownEventArgs : EventArgs {
		public string Name;
		public MouseDownEventArgs(string Name) {
			this.Name = Name;
		}
	}
}
