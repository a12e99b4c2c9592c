/*
 * Collects a problem report (name, email, issue type and comment), sends it to the server and
 * shows the reply in an alert. Start fills name and email from the stored player profile when it
 * is loaded, then wires the three buttons. Submit checks the fields, then blocks repeat sends
 * until the server callback arrives. After a submit, the panel closes only when the reply's
 * errorCode is "0".
 */
using UnityEngine.UI;

/// --> Report-a-problem panel (prefab "Panel-report-a-problem", opened from the table's navigation drawer)
/// Name and email come from the player's profile ; the issue type steps through KpConstants.ReportingIssue on each click
public class ReportAProblem : KpBaseMono
{
    public InputField IFName;
    public InputField IFEmail;
    public InputField IFComment;
    public Button BtnIssueType;
    public Text TxtIssueType;
    public Button BtnSubmit;
    public Button BtnClose;

    private static readonly string[] IssueTypes = {
        KpConstants.ReportingIssue.ISSUE_1,
        KpConstants.ReportingIssue.ISSUE_2,
        KpConstants.ReportingIssue.ISSUE_3,
        KpConstants.ReportingIssue.ISSUE_4,
        KpConstants.ReportingIssue.ISSUE_5,
        KpConstants.ReportingIssue.ISSUE_6,
        KpConstants.ReportingIssue.ISSUE_7,
        KpConstants.ReportingIssue.ISSUE_8
    };

    private int issueIndex = -1;        //-1 : no issue type chosen yet

    /// <summary>
    /// Set while a request is pending, so extra clicks on submit don't send the same report twice.
    /// </summary>
    private bool isLock = false;

    void Start()
    {
        if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
        {
            IFName.text = KpGlobalData.PlayerInfoData.responsePacket.username;
            IFEmail.text = KpGlobalData.PlayerInfoData.responsePacket.email;
        }
        TxtIssueType.text = KpConstants.ReportingIssue.ISSUE_TYPE;

        BtnIssueType.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            // Cycles through the eight types: the first click takes -1 to 0, and after index 7 the
            // next click wraps (7+1)%8 back to 0.
            issueIndex = (issueIndex + 1) % IssueTypes.Length;
            TxtIssueType.text = IssueTypes[issueIndex];
        });

        BtnClose.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            Hide(true);
        });

        BtnSubmit.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            Submit();
        });
    }

    private void Submit()
    {
        if (isLock)
        {
            return;
        }
        // Trimming means fields holding only spaces count as empty; issueIndex below 0 means the
        // issue button was never clicked.
        if (issueIndex < 0 || string.IsNullOrEmpty(IFName.text.Trim()) || string.IsNullOrEmpty(IFEmail.text.Trim()) ||
            string.IsNullOrEmpty(IFComment.text.Trim()))
        {
            ShowMessage(KpConstants.Message.REPORT_ERROR_MESSAGE, false);
            return;
        }

        ReportAProblemRequest request = new ReportAProblemRequest();
        request.name = IFName.text.Trim();
        request.email = IFEmail.text.Trim();
        request.userId = KpGlobalData.Get_Self_RecordId();
        request.issueType = IssueTypes[issueIndex];
        request.comment = IFComment.text.Trim();

        isLock = true;
        KpServerManager.Instance.ReportAProblemRequest(request, (response) =>
        {
            isLock = false;
            // Any errorCode other than "0" keeps the panel open with the server's message, so the
            // user can edit and send again.
            ShowMessage(response.message, response.errorCode == "0");
        });
    }

    //alert on the popup canvas ; after a sent report the panel closes
    private void ShowMessage(string pMessage, bool isClose)
    {
        // The alert is created under the parent rather than the panel, so hiding the panel right
        // after does not hide the alert with it.
        AlertView alertView = KpCommon_Mono_Functions.CreateAlert(transform.parent);
        alertView.Show("Ok", pMessage, () =>
        {
            alertView.Hide(true);
        });
        if (isClose)
        {
            Hide(true);
        }
    }
}
