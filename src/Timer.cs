/// <summary>
/// 计时器：每过interval秒回调一次
/// </summary>
public class Timer
{
    private float mInterval;
    private float mElapsed;
    private OnTimeFinishCallBack mCallback;
    private bool mDestroyed;

    public Timer(float interval)
    {
        mInterval = interval;
    }

    public void SetCallback(OnTimeFinishCallBack callback)
    {
        mCallback = callback;
    }

    public void Update(float deltaTime)
    {
        if (mDestroyed)
        {
            return;
        }
        mElapsed += deltaTime;
        // Fires once for each whole interval that has built up and keeps the rest. For example,
        // interval 1 with deltaTime 2.5 fires twice and leaves 0.5. The mDestroyed test ends the
        // loop if a callback destroys the timer.
        while (!mDestroyed && mElapsed >= mInterval)
        {
            mElapsed -= mInterval;
            if (mCallback != null)
            {
                mCallback(null);
            }
        }
    }

    public void Destroy()
    {
        mDestroyed = true;
        mCallback = null;
    }
}
