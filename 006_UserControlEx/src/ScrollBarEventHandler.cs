/*
 * Declares the handler signature for events that carry a ScrollBarEventArgs payload.
 */
namespace UserControlEx {
	public delegate void ScrollBarOnEvent(object sender,ScrollBarEventArgs e);
}
