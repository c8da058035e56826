/*
 * Declares the handler signature for events that carry a SilderEventArgs payload.
 */
namespace UserControlEx {
	public delegate void SilderOnSilder(object sender, SilderEventArgs e);
}
