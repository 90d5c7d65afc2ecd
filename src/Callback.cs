/// <summary>
/// Delegate with no arguments and no result, used by CallbackUtil.DelayedCallback.
/// </summary>
public delegate void Callback();
