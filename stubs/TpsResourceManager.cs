// Stand-in for the FlexPendant platform (DRAVEVIO.Robotics.Tps.Resources): the platform's
// texts, read from the strings resource embedded in this assembly.
using System.Resources;

namespace DRAVEVIO.Robotics.Tps.Resources
{
    /// <summary>
    /// Gives the platform's texts by name
    /// </summary>
    public class TpsResourceManager
    {
        private ResourceManager _resourceManager = new ResourceManager("Strings", typeof(TpsResourceManager).Assembly);

        /// <summary>
        /// Gets the text of that name
        /// </summary>
        public string GetString(string name)
        {
            return _resourceManager.GetString(name);
        }
    }
}
