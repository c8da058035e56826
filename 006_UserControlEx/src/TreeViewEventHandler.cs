/*
 * Declares the handler signature for events that carry this namespace's TreeViewEventArgs.
 */
namespace UserControlEx {
	public delegate void TreeViewOnEvent(object sender,TreeViewEventArgs e);
}
