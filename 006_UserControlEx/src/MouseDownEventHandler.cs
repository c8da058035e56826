/*
 * Declares the handler signature for events that carry a MouseDownEventArgs payload.
 */
namespace UserControlEx {
	public delegate void MouseDownOnEvent(object sender, MouseDownEventArgs e);
}
