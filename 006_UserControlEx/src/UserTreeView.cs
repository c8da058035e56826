/*
 * Shows entries as flat buttons stacked 24 pixels apart in a dark scrolling panel, laid out as a
 * tree whose group rows fold and unfold their children. Each entry is kept in a dictionary keyed
 * by its ID, and its button is named "button" plus that ID and tagged with it; every handler
 * relies on this to get from one to the other. Callers fill the list with initialize or Insert,
 * then mark, clear or remove rows with Modify and Delete. The mouse handlers share two IDs, the
 * selected row and the double-click marked row. They redraw the old and new rows and report what
 * happened through three events that carry a kind string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
namespace UserControlEx
{
    public partial class UserTreeView : UserControl
    {
        //声明 
        Dictionary<int, UserTreeNode> dictionary; //列表字典
        /// <summary>
        /// Hosts every row button. A lookup by name such as Controls["button" + ID] returns null
        /// when no button has that name.
        /// </summary>
        private Panel PanelButton;                //列表控件
        private ToolTip Tip;                      //文本提示
        /// <summary>
        /// ID of the row marked by a double-click, by Insert or initialize with a marked entry, or
        /// by Modify(int). 0 means none, so entry IDs are expected to be nonzero.
        /// </summary>
        private int DoubleID ;                    //保存双击ID            
        /// <summary>
        /// ID of the selected row. A left click or right press on a row sets it, and a press on
        /// empty panel space or Delete resets it to 0, which means none.
        /// </summary>
        private int ClickID ;                     //保存单击ID
        /// <summary>
        /// When true, a double-click on a leaf row only raises the DoubleClick event. Every mark
        /// and DoubleID stay as they are.
        /// </summary>
        public bool Jc;                          //保存节点状态
        #region //自定义事件
        #region //树状列表事件
        /// <summary>
        /// Raised with a row ID, a second ID and a kind: "Click", "DoubleClick" or "DeleteClick". A
        /// press on empty panel space sends 0 for both IDs.
        /// </summary>
        [Description("点击事件")]
        [Browsable(true)]
        public event TreeViewOnEvent TreeViewEvent;
        #endregion

        #region //树状列表项滚动条事件
        /// <summary>
        /// Raised with "Mouse" and the panel's vertical scroll value when the wheel turns, or with
        /// "Click" and the height of the panel's scrollable area after a group folds or unfolds.
        /// </summary>
        [Description("滚动条事件")]
        [Browsable(true)]
        public event ScrollBarOnEvent ScrollBarEvent;
        #endregion
        #region //鼠标左右键事件
        /// <summary>
        /// Raised with "Left" or "Right" after a press is handled by the panel or by a row button.
        /// </summary>
        [Description("鼠标左右键事件"),Browsable(true)]
        public event MouseDownOnEvent MouseDownEvent;
        #endregion
        #endregion

        #region //构造函数
        public UserTreeView()
        {
            // The panel and tooltip are built after InitializeComponent so that components exists.
            // The tooltip is created in that container, so Dispose releases it along with it.
            InitializeComponent();
            dictionary = new Dictionary<int, UserTreeNode>();
            this.PanelButton = new System.Windows.Forms.Panel();
            this.Tip = new System.Windows.Forms.ToolTip(this.components);
            // 
            // PanelButton
            // 
            this.PanelButton.AutoScroll = true;
            // Rows reuse this 17,17,17 colour for their background and every flat state. They
            // blend into the panel, and only their images and text colour show state.
            this.PanelButton.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            this.PanelButton.Location = new System.Drawing.Point(0, 1);
            this.PanelButton.Name = "PanelButton";
            this.PanelButton.Size = new System.Drawing.Size(230, 200);
            this.PanelButton.TabIndex = 1;
            // A press on a row goes to that row's button, so this handler only sees presses on
            // empty panel space.
            this.PanelButton.MouseDown += new MouseEventHandler(Panel_MouseDown);
            this.PanelButton.MouseWheel += new MouseEventHandler(Panel_MouseWheel);
            this.Tip.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            // The tooltip shows the untrimmed name after 800 ms and hides it after 5 seconds.
            // ShowAlways lets it appear even when the form is not active.
            this.Tip.AutoPopDelay = 5000;
            this.Tip.InitialDelay = 800;
            this.Tip.ReshowDelay = 10;
            this.Tip.ShowAlways = true;
            this.Controls.Add(this.PanelButton);
        }
        #endregion

        #region //自定义事件函数
        protected virtual void OnTreeViewEvent(int ID,int BackID,string Name)
        {
            // Each raiser does nothing when no handler is attached.
            if (this.TreeViewEvent != null)
            {
                this.TreeViewEvent(this, new TreeViewEventArgs(ID,BackID,Name));
            }            
        }

        protected virtual void OnScrollBarEvent(string Name,int Value)
        {
            if (this.ScrollBarEvent != null)
            {
                this.ScrollBarEvent(this, new ScrollBarEventArgs(Name,Value));
            }
        }
        protected virtual void OnMouseDownEvent(string Name)
        {
            if (this.MouseDownEvent != null)
            {
                this.MouseDownEvent(this, new MouseDownEventArgs(Name));
            }
        }
        private void Panel_MouseWheel(object sender, MouseEventArgs e)
        {
            // Reports the scroll position as it stands when the panel raises its wheel event.
            OnScrollBarEvent("Mouse", this.PanelButton.VerticalScroll.Value);
         }
        private void Panel_MouseDown(object sender, MouseEventArgs e)
        {
            // A press on empty space first sends a Click with ID 0, then reports which button was
            // pressed.
            if (e.Button == MouseButtons.Right)
            {
                OnTreeViewEvent(0, 0, "Click");/*先用来结束OpenTreeList关闭事件*/
                OnMouseDownEvent("Right");
            }
            if (e.Button == MouseButtons.Left)
            {
                OnTreeViewEvent(0, 0, "Click");/*先用来结束OpenTreeList关闭事件*/
                OnMouseDownEvent("Left");
            }
            // With nothing selected there is no row to redraw. Otherwise ClickID must still name
            // an entry whose button is in the panel.
            if (ClickID == 0) { return; }
            Button Button_Hover = (Button)this.PanelButton.Controls["button" + ClickID];
            UserTreeNode _TreeNode = dictionary[ClickID];
            // The selected row loses its list_3 highlight unless it is also double-click marked. A
            // group row gets its resting arrow back: Label_4 when Fold is set, Label_3 when it is
            // not.
            if (_TreeNode.Click && !_TreeNode.DoubleClick)
            {
                Button_Hover.BackgroundImage = null;//将控件的背景图片设为图片             
                _TreeNode.Click = false;
                if (_TreeNode.ChildNode)
                {
                    if (_TreeNode.Fold)
                    {
                        Button_Hover.Image = Resource.Label_4;
                    }
                    else
                    {
                        Button_Hover.Image = Resource.Label_3;
                    }
                }
            }
            // Stores the updated entry back and clears the selection.
            dictionary[ClickID] = _TreeNode;
            ClickID = 0;         
        }
        #endregion

        #region //列表点击，双击，鼠标右键事件,滚动条滚动
        private void Button_Click(object sender, EventArgs e)//OnClick事件
        {           
                Button _Button = (Button)sender;
                // A press on the delete mark has already removed the entry, so its click is ignored.
                if (!dictionary.ContainsKey(Convert.ToInt32(_Button.Tag))) { return; }
                // A left click undoes the earlier selection first. For a group row it then shows
                // or hides the children and shifts the rows below, and finally it selects this
                // row.
                UserTreeNode _TreeNode = dictionary[Convert.ToInt32(_Button.Tag)];
                /*/取消选中状态/*/
                if (ClickID != 0)
                {        Button Button_Hover = (Button)this.PanelButton.Controls["button" + ClickID];
                         // The earlier selected row loses its highlight unless it is marked. If it
                         // is a group row it gets its resting arrow, except when it is the row now
                         // clicked, whose arrow is set further down.
                         UserTreeNode _TreeNode1 = dictionary[ClickID];
                         if (!_TreeNode1.DoubleClick && _TreeNode1.Click)
                         { Button_Hover.BackgroundImage = null;//将控件的背景图片设为图片
                             _TreeNode1.Click = false;
                         }
                         if (_TreeNode1.ChildNode)
                         {
                             if ((int)_Button.Tag != _TreeNode1.ID)
                             {
                                 if (_TreeNode1.Fold)
                                 {
                                     Button_Hover.Image = Resource.Label_4;
                                 }
                                 else
                                 {
                                     Button_Hover.Image = Resource.Label_3;
                                 }
                             }
                         }
                    dictionary[ClickID] = _TreeNode1;
                }
                if (_TreeNode.ChildNode)//如果是分支节点
                {
                    // childrenHeight adds 24 for each child met so far. lastChildID holds the ID
                    // of the last child met.
                    int childrenHeight = 0; int lastChildID = 0;
                    /*/循环找到最大的ID便于确认当前ID的坐标/*/
                    foreach (UserTreeNode _TreeNode1 in dictionary.Values)
                    {
                        Button _Button1 = (Button)this.PanelButton.Controls["button" + _TreeNode1.ID];
                        if (_TreeNode.ID == _TreeNode1.ParentID)
                        {
                            // A set Fold means the group is folded now, so this click shows its
                            // children; otherwise it hides them.
                            if (_TreeNode.Fold)
                            {
                                _Button1.Visible = true;
                            }
                            else
                            {
                                _Button1.Visible = false;
                            }
                            childrenHeight += 24;
                            lastChildID = _TreeNode1.ID;
                        }
                        // lastChildID stays 0 until the first child is met, so entries seen before it are
                        // never moved. This relies on entries being met in ascending ID order,
                        // with a group's children and all later rows coming after it.
                        if (_TreeNode1.ID > lastChildID && lastChildID != 0)
                        {
                            // Example: group 3 has children 4 and 5. After child 5 is met
                            // childrenHeight is 48, so entry 6 and every later one move down 48
                            // when unfolding, or up 48 when folding.
                            if (_TreeNode.Fold)
                            { _Button1.Location = new System.Drawing.Point(0, _Button1.Location.Y + (childrenHeight)); }
                            else 
                            { _Button1.Location = new System.Drawing.Point(0, _Button1.Location.Y - (childrenHeight)); }
                        }
                    }
                    // Flips Fold. An unfolded group gets the open arrow Label_5 and a folded one
                    // gets Label_6, the same images a right press picks for each state.
                    if (_TreeNode.Fold)
                    {
                        _Button.Image = Resource.Label_5;
                        _TreeNode.Fold = false;
                    }
                    else
                    {
                        _Button.Image = Resource.Label_6;
                        _TreeNode.Fold = true;
                    }
                    // Reports the new height of the panel's scrollable area, which the moved rows
                    // change.
                    OnScrollBarEvent("Click", this.PanelButton.DisplayRectangle.Height);
                }
                // Every clicked row, group or leaf, becomes the selection and gets the list_3
                // highlight.
                _TreeNode.Click = true;
                 _Button.BackgroundImage = Resource.list_3;//将控件的背景图片设为图片  
                 dictionary[_TreeNode.ID] = _TreeNode;
                 ClickID = Convert.ToInt32(_Button.Tag);                       
        }
      
        private void Button_DoubleClick(object sender, EventArgs e)//OnDoubleClick事件
        {
            Button _Button = (Button)sender;
            UserTreeNode _TreeNode = dictionary[Convert.ToInt32(_Button.Tag)];
            // Only leaf rows react. A double-click on a group row raises nothing here.
            if (!_TreeNode.ChildNode)
            {
                if (!Jc)
                {
                /*/先将上一个双击标记*/
                if (DoubleID != 0)
                {
                    // Unmarks the earlier marked row. It loses its background and image, and its
                    // text turns 79,79,79, the colour initialize gives Play entries. If it sits
                    // under a group, that group row goes back to 172,172,172.
                    Button Button_Hover = (Button)this.PanelButton.Controls["button" + DoubleID];
                    UserTreeNode _TreeNode1 = dictionary[DoubleID];
                    Button_Hover.BackgroundImage = null;
                    Button_Hover.Image = null;
                    Button_Hover.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
                    if (!_TreeNode1.RootNode && !_TreeNode1.ChildNode)
                    {
                        Button Button_Hover1 = (Button)this.PanelButton.Controls["button" + _TreeNode1.ParentID];
                        Button_Hover1.ForeColor = System.Drawing.Color.FromArgb(172, 172, 172);
                    }
                    _TreeNode1.Click = false;
                    _TreeNode1.DoubleClick = false;
                    _TreeNode1.Play = true;
                    dictionary[DoubleID] = _TreeNode1;
                }
                    // Marks this row with green text, the list_6 background and the BeingPlayed
                    // image. Its group row, if it has one, turns green too.
                    _Button.ForeColor = System.Drawing.Color.FromArgb(106, 170, 18);
                    _Button.BackgroundImage = Resource.list_6;//将控件的背景图片设为图片
                    _Button.Image = Resource.BeingPlayed;
                    _Button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    _TreeNode.DoubleClick = true;
                    _TreeNode.Click = false;
                    dictionary[_TreeNode.ID] = _TreeNode;
                    if (!_TreeNode.RootNode)
                    {
                        Button _Button1 = (Button)this.PanelButton.Controls["button" + _TreeNode.ParentID];
                        _Button1.ForeColor = System.Drawing.Color.FromArgb(106, 170, 18);
                    }
                    DoubleID = Convert.ToInt32(_Button.Tag);                
                }
                // Sent whether or not Jc is set. With Jc set, the second value is the earlier
                // marked ID, for example 4 after row 9 is double-clicked; otherwise both values
                // are 9.
                OnTreeViewEvent(Convert.ToInt32(_Button.Tag), DoubleID, "DoubleClick");//传ID值和DoubleID 给事件
            }
        }

        private void Button_MouseDown(object sender, MouseEventArgs e)//OnMouseDown事件
        {
            Button _Button = (Button)sender;
            // A press reaches this handler before the button's Click, which fires on release. A
            // right press selects the row as a click does, but only redraws a group's arrow
            // without folding the group.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                UserTreeNode _TreeNode = dictionary[Convert.ToInt32(_Button.Tag)];
                /*/取消选中状态/*/
                if (ClickID != 0)
                {
                    Button Button_Hover = (Button)this.PanelButton.Controls["button" + ClickID];
                    UserTreeNode _TreeNode1 = dictionary[ClickID];
                    if (!_TreeNode1.DoubleClick && _TreeNode1.Click)
                    {
                        Button_Hover.BackgroundImage = null;//将控件的背景图片设为图片
                        _TreeNode1.Click = false;
                    }
                    if (_TreeNode1.ChildNode)
                    {
                        if ((int)_Button.Tag != _TreeNode1.ID)
                        {
                            if (_TreeNode1.Fold)
                            {
                                Button_Hover.Image = Resource.Label_4;
                            }
                            else
                            {
                                Button_Hover.Image = Resource.Label_3;
                            }
                        }
                    }
                    dictionary[ClickID] = _TreeNode1;
                }
                // Uses the arrow for the current fold state, not a toggled one: Label_6 when Fold
                // is set, Label_5 when it is not.
                if (_TreeNode.ChildNode)
                {
                    if (_TreeNode.Fold)
                    {
                        _Button.Image = Resource.Label_6;
                    }
                    else
                    {
                        _Button.Image = Resource.Label_5;
                    }
                }
                _TreeNode.Click = true;
                _Button.BackgroundImage = Resource.list_3;//将控件的背景图片设为图片  
                dictionary[_TreeNode.ID] = _TreeNode;
                ClickID = Convert.ToInt32(_Button.Tag);
                // Right presses send a Click event here. The button's own Click handler may still
                // fold a group afterwards.
                OnTreeViewEvent(Convert.ToInt32(_Button.Tag), 0, "Click");//传ID值和DoubleID 给事件
                OnMouseDownEvent("Right");
                return;
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Buttons are 213 pixels wide, so x above 200 is the rightmost strip, which
                // Button_MouseMove draws with its own images. A press there reports DeleteClick.
                // If a handler removes the entry, the following Button_Click finds no entry and
                // returns.
                if (e.X > 200)
                {
                    OnTreeViewEvent(Convert.ToInt32(_Button.Tag), 0, "DeleteClick");//删除按钮点击事件               
                }
                else
                {
                    OnTreeViewEvent(Convert.ToInt32(_Button.Tag), 0, "Click");
                }
                OnMouseDownEvent("Left");
            }
        }
        #endregion

        #region //列表鼠标点击事件
        private void Button_MouseLeave(object sender, EventArgs e)//OnMouseLeave事件
        {//所有节点
            Button Button_Leave = (Button)sender;
            // Skips a row whose entry Delete has already removed.
            if (dictionary.ContainsKey(Convert.ToInt32(Button_Leave.Tag)))//验证是否包含这个ID
            {
                UserTreeNode Tree = dictionary[Convert.ToInt32(Button_Leave.Tag)];//取出这个ID内容
                // An unselected, unmarked row loses its hover highlight. A group row gets Label_4
                // when folded or Label_3 when open.
                if (Tree.Click == false && Tree.DoubleClick == false)//判断这个ID是否被选中
                {
                    Button_Leave.BackgroundImage = null;
                    /*如果选中改变按钮背景显示效果*/
                    if (Tree.ChildNode)
                    {
                        if (Tree.Fold)
                        {
                            Button_Leave.Image = global::UserControlEx.Resource.Label_4;
                        }
                        else
                        {
                            Button_Leave.Image = global::UserControlEx.Resource.Label_3;
                        }
                    }
                }
                if (Tree.Click == true)
                {
                    Button_Leave.BackgroundImage = global::UserControlEx.Resource.list_3;
                }
                // Checked last, so a marked row's list_6 wins over the selected row's list_3.
                if (Tree.DoubleClick == true)
                {
                    Button_Leave.BackgroundImage = global::UserControlEx.Resource.list_6;
                }
            }
        }
        private void Button_MouseMove(object sender, MouseEventArgs e)//OnMouseMove事件
        {   
                Button _Button = (Button)sender;//选取控件
                // Redraws the hover look on every move, chosen by zone and state. Right of x 200
                // it uses list_5 for a marked row, list_4 for a selected one and list_1 otherwise.
                // Elsewhere it uses list_6, list_3 or list_2.
                if (!dictionary.ContainsKey(Convert.ToInt32(_Button.Tag))) { return; }//验证是否包含这个ID
                UserTreeNode _TreeNode = dictionary[Convert.ToInt32(_Button.Tag)];
                /*鼠标进入区域变蓝 */
                if (e.X > 200)
                {
                    if (_TreeNode.DoubleClick)
                    {
                        _Button.BackgroundImage = Resource.list_5;//将控件的背景图片设为图片
                    }
                    else if (_TreeNode.Click)
                    {
                        _Button.BackgroundImage = Resource.list_4;//将控件的背景图片设为图片
                    }
                    else
                    {
                        _Button.BackgroundImage = Resource.list_1;//将控件的背景图片设为图片
                    }
                }
                else
                {
                    if (_TreeNode.DoubleClick)
                    {
                        _Button.BackgroundImage = Resource.list_6;//将控件的背景图片设为图片
                    }
                    else if (_TreeNode.Click)
                    {
                        _Button.BackgroundImage = Resource.list_3;//将控件的背景图片设为图片
                    }
                    else
                    {
                        _Button.BackgroundImage = Resource.list_2;//将控件的背景图片设为图片
                        // Only an unselected, unmarked group row gets a hover arrow: Label_2 when
                        // folded, Label_1 when open.
                        if (_TreeNode.ChildNode)
                        {
                            if (_TreeNode.Fold)
                            {
                                _Button.Image = Resource.Label_2;
                            }
                            else
                            {
                                _Button.Image = Resource.Label_1;
                            }
                        }
                    }
                }
        }
        #endregion

        #region //列表的增删改操作
        public bool initialize(UserTreeNode treeNode,int Count)
        { 
            // Refuses with false once the dictionary holds more than 1000 entries. Dictionary.Add
            // throws if the ID is already present.
            if (dictionary.Count > 1000){ return false; }
            dictionary.Add(treeNode.ID, treeNode);
            // Count is the row index the caller passes. Count 3 places the row at y 72, and no
            // other row is moved.
            int PointY = Count * 24;
            #region //ButtonEx自定义控件属性设置
            ButtonEx Button = new ButtonEx();
            Button.Tag = treeNode.ID;
            // Group and top-level rows are indented three spaces, and rows under a group four.
            // Names are trimmed by StringHandle.
            if (treeNode.ChildNode)
            {
                Button.Text = "   " + StringHandle(treeNode.Name);
                Button.Image = global::UserControlEx.Resource.Label_3;
                Button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }else if (!treeNode.ChildNode && treeNode.RootNode)
            {
                Button.Text = "   " + StringHandle(treeNode.Name);
            }else
            { 
                Button.Text = "    " + StringHandle(treeNode.Name);
            }
            // Play entries get darker 79,79,79 text; others get 172,172,172.
            if (treeNode.Play)
            {
                Button.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79); //文本前景色
            }else
            {
                Button.ForeColor = System.Drawing.Color.FromArgb(172, 172, 172); //文本前景色
            }
            // An entry that arrives already marked is drawn as the marked row and becomes
            // DoubleID. Here any earlier marked row keeps its look, and the BeingPlayed image is
            // added only when ByImage is set.
            if(treeNode.DoubleClick){
                Button.ForeColor = System.Drawing.Color.FromArgb(106, 170, 18);
                Button.BackgroundImage = Resource.list_6;
                if (treeNode.ByImage)
                { Button.Image = Resource.BeingPlayed; Button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft; }
                if (!treeNode.RootNode)
                {
                    // The group's button must already be in the panel, so a group must be added
                    // before its children; otherwise the lookup yields null.
                    Button Button_Hover = (Button)this.PanelButton.Controls["button" + treeNode.ParentID];
                    Button_Hover.ForeColor = System.Drawing.Color.FromArgb(106, 170, 18);
                }
                
                DoubleID = treeNode.ID;
            }
            // The tooltip carries the full name, since the button text may be cut.
            Tip.SetToolTip(Button, treeNode.Name);
            Button.TabIndex = 1;           //控制在同级中的位置
            Button.Location = new System.Drawing.Point(0, PointY);//位置
            // Every lookup in this class finds rows by this name.
            Button.Name = "button" + treeNode.ID;         //名称
            // A height of 23 in a 24-pixel pitch leaves a one-pixel gap between rows.
            Button.Size = new System.Drawing.Size(213, 23);//大小
            Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;                       //文本显示位置
            Button.UseVisualStyleBackColor = true;                                //如果为true背景色则为透明背景色
            Button.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);        //控件背景色--树状列表背景颜色
            Button.FlatAppearance.BorderSize = 0;                                 //边框厚度
            Button.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 17, 17); //边框颜色
            Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;                       //控件样式平板
            // Every row shares the same five handlers; each finds its entry through the sender's
            // Tag.
            Button.Click += new System.EventHandler(this.Button_Click);           //绑定OnClick
            Button.DoubleClick += new System.EventHandler(this.Button_DoubleClick);  //绑定OnDoubleClick  
            Button.MouseLeave += new System.EventHandler(this.Button_MouseLeave);      //绑定OnMouseLeave
            Button.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);       //绑定OnMouseMove
            Button.MouseDown += new MouseEventHandler(Button_MouseDown);                //绑定OnMouseDown
            #endregion
            this.PanelButton.Controls.Add(Button);//将控件增加到Control集合中            
            return true;
        }
        public bool Insert(UserTreeNode treeNode)
        {
            // Same limit and duplicate rule as initialize. The entry is added before MaxPoint
            // runs.
            if (dictionary.Count > 1000) { return false; }
            dictionary.Add(treeNode.ID, treeNode);
            // Places the row right after entry ID - 1, so that entry must exist. Rows already
            // below that spot are not moved.
            int PointY = MaxPoint(treeNode.ID);
            #region //ButtonEx自定义控件属性设置
            ButtonEx Button = new ButtonEx();
            Button.Tag = treeNode.ID;
            if (treeNode.ChildNode)
            {
                Button.Text = "   " + StringHandle(treeNode.Name);
                Button.Image = global::UserControlEx.Resource.Label_3;
                Button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }
            else if (!treeNode.ChildNode && treeNode.RootNode)
            {
                Button.Text = "   " + StringHandle(treeNode.Name);
            }
            else
            {
                Button.Text = "    " + StringHandle(treeNode.Name);
            }
            if (treeNode.Play)
            {
                Button.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79); //文本前景色
            }
            else
            {
                Button.ForeColor = System.Drawing.Color.FromArgb(172, 172, 172); //文本前景色
            }
            if (treeNode.DoubleClick)
            {
                Button.ForeColor = System.Drawing.Color.FromArgb(106, 170, 18);
                Button.BackgroundImage = Resource.list_6;
                // Unlike initialize, Insert always adds the BeingPlayed image to an incoming
                // marked entry. It also unmarks the earlier marked row, as a double-click does.
                Button.Image = Resource.BeingPlayed;
                Button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                /*/先将上一个双击标记*/
                if (DoubleID != 0)
                {
                    Button Button_Hover = (Button)this.PanelButton.Controls["button" + DoubleID];
                    UserTreeNode _TreeNode1 = dictionary[DoubleID];
                    Button_Hover.BackgroundImage = null;
                    Button_Hover.Image = null;
                    Button_Hover.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
                    if (!_TreeNode1.RootNode && !_TreeNode1.ChildNode)
                    {
                        Button Button_Hover1 = (Button)this.PanelButton.Controls["button" + _TreeNode1.ParentID];
                        Button_Hover1.ForeColor = System.Drawing.Color.FromArgb(172, 172, 172);
                    }
                    _TreeNode1.Click = false;
                    _TreeNode1.DoubleClick = false;
                    _TreeNode1.Play = true;
                    dictionary[DoubleID] = _TreeNode1;
                }
                
                DoubleID = treeNode.ID;
            }
            Tip.SetToolTip(Button, treeNode.Name);
            Button.TabIndex = 1;           //控制在同级中的位置
            Button.Location = new System.Drawing.Point(0, PointY);//位置
            Button.Name = "button" + treeNode.ID;         //名称
            Button.Size = new System.Drawing.Size(213, 23);//大小
            Button.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;                       //文本显示位置
            Button.UseVisualStyleBackColor = true;                                //如果为true背景色则为透明背景色
            Button.BackColor = System.Drawing.Color.FromArgb(17, 17, 17);        //控件背景色--树状列表背景颜色
            Button.FlatAppearance.BorderSize = 0;                                 //边框厚度
            Button.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(17, 17, 17); //边框颜色
            Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(17, 17, 17);
            Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;                       //控件样式平板
            Button.Click += new System.EventHandler(this.Button_Click);           //绑定OnClick
            Button.DoubleClick += new System.EventHandler(this.Button_DoubleClick);  //绑定OnDoubleClick  
            Button.MouseLeave += new System.EventHandler(this.Button_MouseLeave);      //绑定OnMouseLeave
            Button.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Button_MouseMove);       //绑定OnMouseMove
            Button.MouseDown += new MouseEventHandler(Button_MouseDown);                //绑定OnMouseDown
            #endregion
            this.PanelButton.Controls.Add(Button);//将控件增加到Control集合中            
            return true;
        }
        /*修改 用来保存当前修改目标*/
        public void Modify(UserTreeNode treeNode)
        {            
        }
        public void Modify(int ID)
        {
            // Marks the row with this ID as the marked row without raising an event. The earlier
            // marked row is unmarked first even when no button has this ID; in that case nothing
            // new is marked and DoubleID is left unchanged.
            Button Button_Hover = (Button)this.PanelButton.Controls["button" + ID];
            /*/先将上一个双击标记*/
            if (DoubleID != 0)
            {
                Button Button_Hover1 = (Button)this.PanelButton.Controls["button" + DoubleID];
                UserTreeNode _TreeNode1 = dictionary[DoubleID];
                Button_Hover1.BackgroundImage = null;
                Button_Hover1.Image = null;
                Button_Hover1.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
                if (!_TreeNode1.RootNode && !_TreeNode1.ChildNode)
                {
                    Button Button_Hover2 = (Button)this.PanelButton.Controls["button" + _TreeNode1.ParentID];
                    Button_Hover2.ForeColor = System.Drawing.Color.FromArgb(172, 172, 172);
                }
                _TreeNode1.Click = false;
                _TreeNode1.DoubleClick = false;
                _TreeNode1.Play = true;
                dictionary[DoubleID] = _TreeNode1;
            }
            // Null means no row has this ID.
            if (Button_Hover != null)
            {
                UserTreeNode _TreeNode = dictionary[ID];
                // A leaf under a group also turns its group row green, as a double-click does.
                if (!_TreeNode.RootNode && !_TreeNode.ChildNode)
                {
                    Button Button_Hover1 = (Button)this.PanelButton.Controls["button" + _TreeNode.ParentID];
                    Button_Hover1.ForeColor = System.Drawing.Color.FromArgb(106, 170, 18);
                }
                Button_Hover.ForeColor = System.Drawing.Color.FromArgb(106, 170, 18);
                Button_Hover.BackgroundImage = Resource.list_6;
                Button_Hover.Image = Resource.BeingPlayed;
                Button_Hover.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                _TreeNode.DoubleClick = true;
                _TreeNode.Click = false;
                dictionary[_TreeNode.ID] = _TreeNode;
                DoubleID = ID;
            }
        }
        /*清空当前状态*/
        public void Modify()
        {
            // Only removes the image from the marked row. DoubleID, the entry's flags, its text
            // colour and its background all stay.
            if (DoubleID != 0)
            {
                Button Button_Hover = (Button)this.PanelButton.Controls["button" + DoubleID];
                Button_Hover.Image = null;
            }            
        }
        /*清空当前列表所有内容*/
        [Description("清空所有按钮"), Browsable(true)]
        public void Delete()
        {
            // Resets both shared IDs so no handler looks up a row that is about to go.
            ClickID = 0;
            DoubleID = 0;
            // The buttons are disposed and dropped from the tooltip, so a reloaded list does not
            // keep the old ones alive.
            Tip.RemoveAll();
            // Disposing a control also removes it from the panel's collection, so this loop ends
            // once the panel is empty.
            while (this.PanelButton.Controls.Count > 0) { this.PanelButton.Controls[0].Dispose(); }
            this.PanelButton.Controls.Clear();
            dictionary.Clear();
        }
        /*删除当前某个对象*/
        public void Delete(int ID)
        {
            // Keys are copied first because the loop below removes entries from the dictionary.
            List<int> list = new List<int>(dictionary.Keys);
            // Rows that go and were shown: the entry, and its children unless it is folded. A
            // child hidden in a folded group frees no row.
            int rows = 0;
            foreach (UserTreeNode node in dictionary.Values)
            {
                // Example: deleting open group 3 with children 4 and 5 counts 3 rows. If group 3
                // is folded, only 1 row is counted.
                if ((node.ID == ID || node.ParentID == ID) && (node.RootNode || !dictionary[node.ParentID].Fold)) { rows++; }
            }
            for (int i = 0; i < list.Count; i++)
            {
                // Each pass removes the entry if it is the target or a direct child of it, then
                // moves the button with the same ID if it still exists. A removed button is no
                // longer found by name, so it is never moved.
                UserTreeNode _TreeNode = dictionary[list[i]];
                if (_TreeNode.ParentID == ID)
                {
                    Button button_Del = (Button)this.PanelButton.Controls["button" + _TreeNode.ID];
                    dictionary.Remove(Convert.ToInt32(button_Del.Tag));
                    this.PanelButton.Controls.Remove(button_Del);
                }
                if (_TreeNode.ID == ID)
                {
                    Button button_Del = (Button)this.PanelButton.Controls["button" + _TreeNode.ID];
                    dictionary.Remove(Convert.ToInt32(button_Del.Tag));
                    this.PanelButton.Controls.Remove(button_Del);
                }
                Button button_Move = (Button)this.PanelButton.Controls["button" + list[i]];
                // Each remaining entry with a higher ID moves up one row height, 24, per row gone.
                if (list[i] > ID && button_Move != null)
                {
                    // In the open-group example, each remaining row with an ID above 3 moves up 72
                    // pixels. Hidden rows move by the same amount.
                    button_Move.Location = new System.Drawing.Point(0, button_Move.Location.Y - 24 * rows);
                }
            }
            // Clears the stored selected and playing IDs when their entry went, a child of the
            // deleted group included, so later handlers do not look up buttons that are gone.
            if (!dictionary.ContainsKey(ClickID)) { ClickID = 0; }
            if (!dictionary.ContainsKey(DoubleID)) { DoubleID = 0; }
        }
       /// <summary>
       /// Returns the y for a new row right after entry ID - 1. ID 1 starts at 0. If row ID - 1 is
       /// visible the new row goes 24 below it, otherwise 24 below that row's group. Example: row 6
       /// visible at y 48 gives 72 for ID 7; if row 6 is hidden in group 3 at y 72, ID 7 gets 96.
       /// </summary>
       private int MaxPoint(int ID)
       {           
           if (ID == 1)
           {return 0;}
           Button _Button = (Button)this.PanelButton.Controls["button" + (ID - 1)];
           UserTreeNode _TreeNode = dictionary[(ID - 1)];
           if (_Button.Visible)
           {
               Button _Button1 = (Button)this.PanelButton.Controls["button" + (ID - 1)];
               return _Button1.Location.Y + 24;
           }else
           {
               Button _Button2 = (Button)this.PanelButton.Controls["button" + _TreeNode.ParentID];
               return _Button2.Location.Y + 24;
           }
        }
       /*防止名称溢出*/
       private string StringHandle(string Name)
       {
           // Names longer than 14 characters keep their first 14 and get "...". A 16-character
           // name becomes 17 characters; names of 14 or fewer pass through unchanged.
           if (Name.Length > 14)
           {          
               return Name.Substring(0,14) + "...";
           } 
           else
           {
               return Name; 
           }
        }
            #endregion
    }  
}
