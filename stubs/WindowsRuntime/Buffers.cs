// Stand-in for the Windows Runtime byte buffer (Windows.Storage.Streams.IBuffer) and its byte[] conversions from System.Runtime.WindowsRuntime.
using Windows.Storage.Streams;

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
    }

    internal sealed class ArrayBuffer : IBuffer
    {
        internal readonly byte[] Data;

        internal ArrayBuffer(byte[] data)
        {
            Data = data;
        }
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public static class WindowsRuntimeBufferExtensions
    {
        /// <summary>
        /// Wraps the array without copying it, as the real AsBuffer does.
        /// </summary>
        public static IBuffer AsBuffer(this byte[] source)
        {
            return new ArrayBuffer(source);
        }

        public static byte[] ToArray(this IBuffer source)
        {
            return (byte[])((ArrayBuffer)source).Data.Clone();
        }
    }
}
