/// <summary>
/// Receives video ad results (completion, failure, close and show), each passed with one integer
/// argument.
/// </summary>
public interface ADCallback
{
    void onVideoComplete(int i);
    void onVideoFailed(int i);
    void onVideoClose(int i);
    void onVideoShow(int i);
}
