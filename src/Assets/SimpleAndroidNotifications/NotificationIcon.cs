namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Values are positional, so inserting a member shifts the later ones.
    /// </summary>
    public enum NotificationIcon
    {
        Bell,
        Clock,
        Event,
        Heart,
        Message,
        Star
    }
}
