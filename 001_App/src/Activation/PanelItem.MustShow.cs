namespace Activation
{
    public partial class PanelItem
    {
        /// <summary>
        /// Update UI to reflect must show.
        /// </summary>
        private void UpdateMustShow()
        {
            // Which items are shown is decided by the owner when it lays its items out.
            this.RefreshOwner();
        }
    }
}
