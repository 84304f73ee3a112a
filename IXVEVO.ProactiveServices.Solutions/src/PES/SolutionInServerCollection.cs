using System.Collections.Generic;

namespace IXVEVO.ProactiveServices.Solutions.PES
{
    /// <summary>
    /// This class represents a pes server solutions
    /// </summary>
    internal class SolutionInServerCollection : List<SolutionInServer>{

        public SolutionInServerCollection()
        {
        }
    }
}
