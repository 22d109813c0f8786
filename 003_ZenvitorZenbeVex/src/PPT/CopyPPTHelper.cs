namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Who drives a slide show.
    /// </summary>
    public static class CopyPPTHelper
    {
        /// <summary>
        /// The connect type passed with PPT connect events; the web link is an Android phone
        /// (type 3), as WebPPTData reports it.
        /// </summary>
        public enum WorkType
        {
            WorkType_Zenvitor_Web = 3,
        }
    }
}
