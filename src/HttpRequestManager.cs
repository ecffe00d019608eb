/*
 * Singleton that owns all live HTTP requests. The create methods give each request a fresh id,
 * start the GET or POST, register the manager as the completion callback and can show a shared
 * blocking overlay. Each system update ticks every request, and removals made during that loop are
 * held back until it ends. When a request reports completion, it is marked finished or errored,
 * and the overlay is hidden unless another listed request still needs blocking.
 */
using UnityEngine;
using System.Collections.Generic;


public class HttpRequestManager : SystemBase,IHttpRequest
{
	//------------------------------------------------------------
    private static object mLock = new object();
    private static HttpRequestManager mInstance = null;
    public static HttpRequestManager Instance
	{
		get
		{
			// The lock guards lazy creation, so two threads cannot each build an instance.
			lock (mLock)
			{
				if (mInstance == null)
                {
                    mInstance = new HttpRequestManager();
				}
			}
			return mInstance;
		}
	}

    

    //------------------------------------------------------------
    private List<HttpRequest> mRequestList = new List<HttpRequest>();
    private List<HttpRequest> mPendingDelList = new List<HttpRequest>();
    /// <summary>
    /// Incremented before use, so the first id is 1; 0 is never issued, and RemoveRequest treats 0
    /// as no request.
    /// </summary>
    private uint ID_COUNTER = 0;
    /// <summary>
    /// True while OnSystemUpdate iterates the list; removals made then are queued in
    /// mPendingDelList so the loop's indices do not shift.
    /// </summary>
    private bool mIsUpdate = false;
    private UipBlock mBlock;
	//------------------------------------------------------------
	
	public uint CreateGetRequest(string url, Dictionary<string, object> param,
        HttpRequest.HttpRequestResult requestNotify, bool needBlock = true)
	{
		HttpRequest request = new HttpRequest(url);
        request.SetListiner(requestNotify);
		request.pId = ++ID_COUNTER;
		request.GetFromUrl(param);
        request.pNeedBlock = needBlock;
        request.SetOnHttpRequestDone(this);
		mRequestList.Add(request);

        // The overlay is shown on each blocking request; it is hidden only when no other listed
        // request has pNeedBlock set.
        CreateBlock(needBlock);
		return request.pId;
	}

    public uint CreatePostRequest(string url, string jsonText,
        Dictionary<string, string> headers, 
        HttpRequest.HttpRequestResult requestNotify, bool needBlock = true)
    {
        HttpRequest request = new HttpRequest(url);
        request.SetListiner(requestNotify);
        request.pId = ++ID_COUNTER;
        request.PostToUrl(jsonText, headers);
        request.pNeedBlock = needBlock;
        request.SetOnHttpRequestDone(this);
        mRequestList.Add(request);

        CreateBlock(needBlock);
        return request.pId;
    }

	/// <summary>
	/// Linear search by id; it returns null if the request was removed or never existed.
	/// </summary>
	public HttpRequest GetRequest(uint id)
	{
		for(int i = 0; i < mRequestList.Count; i++)
		{
			if (id == mRequestList[i].pId)
			{
				return mRequestList[i];
			}
		}
		return null;
	}
	
	public void RemoveRequest(uint requestId)
	{
		if (requestId == 0)
           return;
		
		for(int i = 0; i < mRequestList.Count; i++)
		{
			if (requestId == mRequestList[i].pId)
			{
				// During an update the removal is only queued; deleting at once would shift the
				// indices in OnSystemUpdate's loop.
				if (mIsUpdate)
				{
					mPendingDelList.Add(mRequestList[i]);
				}
				else
				{
					mRequestList.RemoveAt(i);
				}
				break;
			}
		}
	}
	
	//------------------------------------------------------------
	protected override void OnSystemDestroy()
	{
		base.OnSystemDestroy();
		mRequestList.Clear();
		// With the counter reset, ids start again at 1 after destroy.
		ID_COUNTER = 0;
	}
	
	protected override void OnSystemUpdate(float deltaTime)
	{
		base.OnSystemUpdate(deltaTime);
		
		BeginUpdate();
		
		// Count is read again on each pass, so a request added during this loop is also updated in
		// this tick.
		for (int i = 0; i < mRequestList.Count; i++)
		{
			mRequestList[i].Update(deltaTime);
		}
		
		EndUpdate();
	}
	
	//------------------------------------------------------------
	private void BeginUpdate()
	{
		mIsUpdate = true;
	}
	
	private void EndUpdate()
	{
		if (mPendingDelList.Count > 0)
		{
			for (int i = 0; i < mPendingDelList.Count; i++)
			{
				// Remove matches by reference; a request queued twice is not found the second
				// time, and nothing happens.
				mRequestList.Remove(mPendingDelList[i]);
			}
			mPendingDelList.Clear();
		}
		mIsUpdate = false;
	}

    //------------------------------------------------------------
    private void CreateBlock(bool needBlock)
    {
        if (needBlock)
        {
            if (null != mBlock)
            {
                mBlock.Show();
            }
            else
            {
                mBlock = UIManager.Instance.CreateAndGetUIPage<UipBlock>(null, null);
                if (null != mBlock)
                {
                    mBlock.Show();
                }
            }
        }
    }

    /// <summary>
    /// OnHttpRequestDone does not remove the finishing request from the list, so the scan skips it
    /// explicitly. The overlay stays up while any other listed request has pNeedBlock set.
    /// </summary>
    private void HideBlock(HttpRequest hr)
    {
        bool needHide = true;
        for (int i = 0; i < mRequestList.Count; i++)
        {
            if (mRequestList[i] == hr)
            {
                continue;
            }
            if (mRequestList[i].pNeedBlock)
            {
                needHide = false;
            }
        }

        if (needHide)
        {
            if (null != mBlock)
            {
                mBlock.Hide();
            }
        }
    }

    //------------------------------------------------------------
    public void OnHttpRequestDone(EHttpResultType type,HttpRequest request)
    {
        // Both outcomes hide the overlay in the same way; only the state set on the request
        // differs.
        if (type == EHttpResultType.Success)
        {
            request.SetFinish();
            HideBlock(request);
        }
        else
        {
            request.SetError();
            HideBlock(request);
        }
    }
}
