/// <summary>
/// Game state of cls_gameplay_ctrl; a level starts in play.
/// </summary>
public enum StateGame
{
    play,
    pause,
    gameover,
    nextlevel
}
