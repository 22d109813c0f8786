// Replaces the maker's Zenvitor.CommUtilities.XWebClient: the System.Net web client it extends.
using System.Net;

namespace Zenvitor.CommUtilities
{
    public class XWebClient : WebClient
    {
    }
}
