/*
 * Holds one tree node's data in twelve fields, each exposed by a plain get/set property with no
 * validation or events; a node refers to others only through the ParentID and ID integers, never
 * by object reference.
 */
namespace UserControlEx
{
    public class UserTreeNode
    {
        /// <summary>
        /// Nothing is initialized: numbers start at 0, Name and Path at null, and flags at false.
        /// </summary>
        int id;
        string name;
        int folderMax;
        string path;
        int parentID;
        /// <summary>
        /// ChildNode and RootNode are independent flags; nothing stops both being true or both
        /// false.
        /// </summary>
        bool childNode;
        bool rootNode;
        bool doubleClick;
        bool click;
        bool fold;
        bool play;
        bool byImage;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int FolderMax
        {
            get { return folderMax; }
            set { folderMax = value; }
        }

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public int ParentID
        {
            get { return parentID; }
            set { parentID = value; }
        }

        public bool ChildNode
        {
            get { return childNode; }
            set { childNode = value; }
        }

        public bool RootNode
        {
            get { return rootNode; }
            set { rootNode = value; }
        }

        /// <summary>
        /// DoubleClick and Click are stored flags, not events; setting them raises nothing.
        /// </summary>
        public bool DoubleClick
        {
            get { return doubleClick; }
            set { doubleClick = value; }
        }

        public bool Click
        {
            get { return click; }
            set { click = value; }
        }

        public bool Fold
        {
            get { return fold; }
            set { fold = value; }
        }

        public bool Play
        {
            get { return play; }
            set { play = value; }
        }

        public bool ByImage
        {
            get { return byImage; }
            set { byImage = value; }
        }
    }
}
