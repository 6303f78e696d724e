namespace HD1CManager.Properties
{
    /// <summary>
    /// Strongly-typed access to Properties\Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("HD1CManager.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Picture of the Donate button.
        /// </summary>
        internal static global::System.Drawing.Bitmap btn_donate_paypal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("btn_donate_paypal"); }
        }
    }
}
