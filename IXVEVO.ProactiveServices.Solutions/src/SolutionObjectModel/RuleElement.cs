/*
 * Empty abstract base for rule elements such as the atom classes.
 */
namespace IXVEVO.ProactiveServices.Solutions.SolutionObjectModel
{
    public abstract class RuleElement
    {
        protected RuleElement()
        {
        }
    }

}
