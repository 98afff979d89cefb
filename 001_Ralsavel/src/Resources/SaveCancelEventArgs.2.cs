namespace Ralsavel.Resources
{
    /// <summary>
    /// Event handlers for the save steps.
    /// </summary>
    public delegate void SaveEventHandler(object sender, SaveEventArgs e);

    public delegate void SaveCancelEventHandler(object sender, SaveCancelEventArgs e);
}
