/// <summary>
/// Two tutorial animation keys with explicit values: IDLE is 0 and TOUCH_HAND is 1.
/// </summary>
public enum TurAniKEY {IDLE = 0, TOUCH_HAND = 1};
