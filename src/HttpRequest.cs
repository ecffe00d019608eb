/*
 * Wraps one WWW request. GetFromUrl or PostToUrl starts it, and an owner then calls Update each
 * frame. On the first frame the download reports done, Update reports success or failure to the
 * IHttpRequest handler and then calls the listener, once per request. SetFinish and SetError only
 * set the flag read through pIsError.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 一次HTTP请求：GET带参数或POST带JSON，Update轮询，完成后通知管理器和监听者
/// </summary>
public class HttpRequest
{
    public delegate void HttpRequestResult(HttpRequest request);

    private string mUrl;
    private WWW mWWW;
    private HttpRequestResult mListener;
    private IHttpRequest mOnDone;
    private bool mIsDone;
    private bool mIsError;

    public uint pId { get; set; }
    public bool pNeedBlock { get; set; }

    public bool pIsError
    {
        get { return mIsError; }
    }

    public string pText
    {
        get { return mWWW != null && mWWW.isDone ? mWWW.text : null; }
    }

    public HttpRequest(string url)
    {
        mUrl = url;
    }

    public void SetListiner(HttpRequestResult notify)
    {
        mListener = notify;
    }

    public void SetOnHttpRequestDone(IHttpRequest done)
    {
        mOnDone = done;
    }

    public void GetFromUrl(Dictionary<string, object> param)
    {
        StringBuilder url = new StringBuilder(mUrl);
        if (param != null)
        {
            foreach (KeyValuePair<string, object> pair in param)
            {
                // The separator is chosen from the URL built so far. So base "a?x=1" plus key k
                // gives "a?x=1&k=…", while base "a" gives "a?k=…". Keys and values are
                // percent-escaped, and null values become empty.
                url.Append(url.ToString().Contains("?") ? "&" : "?");
                url.Append(System.Uri.EscapeDataString(pair.Key)).Append('=').Append(System.Uri.EscapeDataString(pair.Value == null ? "" : pair.Value.ToString()));
            }
        }
        mWWW = new WWW(url.ToString());
    }

    public void PostToUrl(string jsonText, Dictionary<string, string> headers)
    {
        mWWW = new WWW(mUrl, Encoding.UTF8.GetBytes(jsonText ?? ""), headers ?? new Dictionary<string, string>());
    }

    public void Update(float deltaTime)
    {
        // mIsDone is set before the callbacks, so later frames never notify again.
        if (mIsDone || mWWW == null || !mWWW.isDone)
        {
            return;
        }
        mIsDone = true;
        if (mOnDone != null)
        {
            // Any non-empty WWW error counts as Fail.
            mOnDone.OnHttpRequestDone(string.IsNullOrEmpty(mWWW.error) ? EHttpResultType.Success : EHttpResultType.Fail, this);
        }
        if (mListener != null)
        {
            mListener(this);
        }
    }

    public void SetFinish()
    {
        mIsError = false;
    }

    public void SetError()
    {
        mIsError = true;
    }
}
