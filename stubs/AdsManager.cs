// Stand-in for the game's ad service: shows no ad.
public class AdsManager
{
    public static AdsManager Instance = new AdsManager();
    public void HideBanner() { }
    public void OnGamePause() { }
    public void OnReplayButton() { }
    public void OnHomeButton() { }
    public void OnNextButton() { }
    public void OnGameFail() { }
    public void OnGameComplete() { }
}
