namespace WelbeBex.Xplat.UI
{
    /// <summary>
    /// What an alert's icon bubble shows. Names sharing a value are the same mode; the standard
    /// mode shows no icon, and the buttons are laid out side by side when they fit.
    /// </summary>
    public enum AlertMode
    {
        Standard = 0,

        Normal = Standard,

        ButtonsHorizontal = Standard,

        ButtonsVertical = Standard,

        OKButton = Standard,

        Info,

        Confirmation = Info,

        OKMessage = Info,

        Progress,

        ActivityIndicator = Progress,

        Indeterminate = Progress,

        LoadingMessage = Progress,

        Updating = Progress,

        Success,

        Failure,

        Error = Failure
    }
}
