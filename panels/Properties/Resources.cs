/*
 * Reads the type panel's tooltip strings from the UndoIt.Properties.Resources resource set through
 * one ResourceManager. Each property looks up its key in the current UI culture.
 */
namespace UndoIt.Properties
{
    /// <summary>
    /// The type panel's tooltips.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is made on the first read and reused for every later lookup.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("UndoIt.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// GetString returns null for a key that the resource set does not contain.
        /// </summary>
        internal static string strW { get { return ResourceManager.GetString("strW"); } }
        internal static string strE { get { return ResourceManager.GetString("strE"); } }
        internal static string strPP { get { return ResourceManager.GetString("strPP"); } }
        internal static string strPD { get { return ResourceManager.GetString("strPD"); } }
        internal static string strP3 { get { return ResourceManager.GetString("strP3"); } }
        internal static string strP4 { get { return ResourceManager.GetString("strP4"); } }
        internal static string strB { get { return ResourceManager.GetString("strB"); } }
    }
}
