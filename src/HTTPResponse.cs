using System.IO;
using System.Text;

/// <summary>
/// What an HTTPRequest got back: its status (HTTPRequest.ERR_EXCEPTION when the request threw), the
/// error, the bytes, the file they were saved to, and ExtHttp's restart count when it was sent.
/// </summary>
public class HTTPResponse
{
    public int restartcount;
    public int StatusCode;
    public string Error;
    public long Received;
    public string FileName;

    private byte[] m_bytes;

    public HTTPResponse() : this(new byte[0])
    {
    }

    public HTTPResponse(byte[] bytes)
    {
        m_bytes = bytes;
        Received = bytes.Length;
    }

    public string GetResponseText()
    {
        return Encoding.UTF8.GetString(m_bytes);
    }

    public void SaveResponseToFile(string path)
    {
        File.WriteAllBytes(path, m_bytes);
    }
}
