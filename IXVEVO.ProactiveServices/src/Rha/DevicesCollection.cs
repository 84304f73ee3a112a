using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Rha
{
    /// <summary>
    /// Contains a collection of <see cref="Device"/> objects.
    /// </summary>
    public class DevicesCollection : List<Device>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DevicesCollection"/> class.
        /// </summary>
        public DevicesCollection()
            :base()
        {   
        }
    }
}
