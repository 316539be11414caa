/// <summary>
/// Seven states, GS_READY through GS_FAIL, valued 0 to 6 in order.
/// </summary>
public enum GAMESTATE
{
    GS_READY,
    GS_PLAY_INIT,
    GS_PLAYING,
    GS_STOP,
    GS_QUITGAME,
    GS_CLEAR,
    GS_FAIL,
}
