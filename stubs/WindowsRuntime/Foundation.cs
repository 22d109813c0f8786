// Stand-in for the Windows Runtime base types (Windows.Foundation) that the Bluetooth stand-in uses.
namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    public sealed class Deferral
    {
        /// <summary>
        /// Nothing waits on a deferral in the stand-in, so completing it has no further effect.
        /// </summary>
        public void Complete()
        {
        }
    }
}
