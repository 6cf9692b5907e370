using System.Net;


//  State object for reading client data asynchronously
public class RequestState
{
    /// <summary>
    /// Holds a request, its response and any error message. Each stays null until it is set.
    /// </summary>
    public WebRequest webRequest = null;
    public WebResponse webResponse = null;
    public string errorMessage = null;
}
