namespace Ralsavel.Resources
{
    /// <summary>
    /// Event handlers for saving single resources.
    /// </summary>
    public delegate void SaveResourceEventHandler(object sender, SaveResourceEventArgs e);

    public delegate void SaveResourceCancelEventHandler(object sender, SaveResourceCancelEventArgs e);
}
