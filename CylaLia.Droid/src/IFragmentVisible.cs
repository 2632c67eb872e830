namespace CylaLia.Droid
{
    /// <summary>
    /// A tab's fragment that MainActivity tells when its tab is selected.
    /// </summary>
    public interface IFragmentVisible
    {
        void BecameVisible();
    }
}
