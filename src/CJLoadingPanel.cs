/// <summary>
/// 加载界面：显示加载进度
/// </summary>
public class CJLoadingPanel : UIBoxBase
{
    private UIImage m_Progress;
    private UIText m_ProgressText;

    protected override void OnCreate()
    {
        base.OnCreate();
        // The label's path is relative to the panel, so the text must be a child of the progress
        // image.
        m_Progress = GetElement<UIImage>("Progress");
        m_ProgressText = GetElement<UIText>("Progress/Text");
    }

    public void SetProcess(int process)
    {
        // process is a percentage. Dividing by 100f maps it to the 0–1 fill range, so 80 gives 0.8
        // and the label "80%".
        m_Progress.image.fillAmount = process / 100f;
        m_ProgressText.SetText(process + "%");
    }
}
