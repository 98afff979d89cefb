namespace Ralsavel.Resources
{
    /// <summary>
    /// Event handlers for saving collections.
    /// </summary>
    public delegate void SaveCollectionEventHandler(object sender, SaveCollectionEventArgs e);

    public delegate void SaveCollectionCancelEventHandler(object sender, SaveCollectionCancelEventArgs e);
}
