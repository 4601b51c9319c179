/*
 * Builds one HTTP request from values set through the setters, sends it on a thread-pool task and
 * hands the outcome to ExtHttp. Start records ExtHttp's m_restartcount, runs Send in the
 * background, stamps the response with that value and passes it to Deliver with the callback
 * chosen by status. Send catches every exception, so failures reach the caller as a response and
 * never as a throw. Setters belong before Start, because the task reads the fields later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

/// <summary>
/// An HTTP request from Lua. Start sends it in the background; ExtHttp then calls onSuccess (a 2xx
/// status) or onError with the HTTPResponse on the main thread.
/// </summary>
public class HTTPRequest
{
    /// <summary>
    /// Being below 200, this status always makes Start pick onError.
    /// </summary>
    public const int ERR_EXCEPTION = -1;

    private string m_url;
    private string m_method;
    private int m_timeout;
    private Action<HTTPResponse> m_onSuccess;
    private Action<HTTPResponse> m_onError;
    private string m_postData;
    private List<KeyValuePair<string, string>> m_form;
    private List<KeyValuePair<string, string>> m_headers = new List<KeyValuePair<string, string>>();
    private string m_contentType;
    private WebProxy m_proxy;
    private string m_savePath;
    private string m_fileName;

    /// <summary>
    /// timeout: milliseconds.
    /// </summary>
    public HTTPRequest(string url, string method, int timeout, Action<HTTPResponse> onSuccess, Action<HTTPResponse> onError)
    {
        m_url = url;
        m_method = method;
        m_timeout = timeout;
        m_onSuccess = onSuccess;
        m_onError = onError;
    }

    /// <summary>
    /// The content type of the post data.
    /// </summary>
    public string ContentType
    {
        set { m_contentType = value; }
    }

    /// <summary>
    /// Raw post data; form fields added with AddPostData are sent instead when there are any.
    /// </summary>
    public void SetPostData(string data)
    {
        m_postData = data;
    }

    public void AddPostData(string key, string value)
    {
        if (m_form == null)
        {
            m_form = new List<KeyValuePair<string, string>>();
        }
        m_form.Add(new KeyValuePair<string, string>(key, value));
    }

    public void SetProxy(string host, int port)
    {
        m_proxy = new WebProxy(host, port);
    }

    /// <summary>
    /// These go into the request's own headers, not the body's; the body's Content-Type is set only
    /// through ContentType.
    /// </summary>
    public void AddHeader(string name, string value)
    {
        m_headers.Add(new KeyValuePair<string, string>(name, value));
    }

    /// <summary>
    /// A successful response is saved as the file SetFileName names in this folder.
    /// </summary>
    public void SetSavePath(string path)
    {
        m_savePath = path;
    }

    public void SetFileName(string name)
    {
        m_fileName = name;
    }

    public void Start()
    {
        ExtHttp http = ExtHttp.GetInstance();
        // Read on the calling thread, so the response carries the value from when Start ran, not
        // from when the reply arrives.
        int restartcount = http.m_restartcount;
        // Not awaited: Start returns at once, and Deliver is the only way a result comes back.
        Task.Run(async () =>
        {
            HTTPResponse response = await Send();
            response.restartcount = restartcount;
            // Example: 201 goes to onSuccess; 304, 404 and ERR_EXCEPTION (-1) go to onError.
            http.Deliver(response, response.StatusCode >= 200 && response.StatusCode < 300 ? m_onSuccess : m_onError);
        });
    }

    private async Task<HTTPResponse> Send()
    {
        try
        {
            // UseProxy is false when no proxy was set, so no system default proxy is used either.
            HttpClientHandler handler = new HttpClientHandler { Proxy = m_proxy, UseProxy = m_proxy != null };
            // The HttpClient.Timeout setter rejects zero and any negative value other than -1 ms
            // (infinite). That throw lands in the catch, so a timeout of 0 yields status -1 and no
            // request is sent.
            using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromMilliseconds(m_timeout) })
            {
                HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(m_method), m_url);
                foreach (KeyValuePair<string, string> header in m_headers)
                {
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
                if (m_form != null)
                {
                    request.Content = new FormUrlEncodedContent(m_form);
                }
                else if (m_postData != null)
                {
                    request.Content = new StringContent(m_postData);
                }
                // ContentType is ignored when there is no body; a value that Parse rejects throws
                // and becomes an ERR_EXCEPTION response.
                if (request.Content != null && m_contentType != null)
                {
                    request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(m_contentType);
                }
                HttpResponseMessage answer = await client.SendAsync(request);
                // The body is read for every status, so onError also gets the server's reply body.
                HTTPResponse response = new HTTPResponse(await answer.Content.ReadAsByteArrayAsync());
                response.StatusCode = (int)answer.StatusCode;
                if (!answer.IsSuccessStatusCode)
                {
                    response.Error = answer.ReasonPhrase;
                }
                else if (m_savePath != null)
                {
                    // With no SetFileName call, Combine gets null and throws, so the result turns
                    // into an ERR_EXCEPTION response and the downloaded body is not delivered.
                    response.FileName = Path.Combine(m_savePath, m_fileName);
                    response.SaveResponseToFile(response.FileName);
                }
                return response;
            }
        }
        catch (Exception e)
        {
            return new HTTPResponse { StatusCode = ERR_EXCEPTION, Error = e.Message };
        }
    }
}
