/*
 * Holds the fixed string names for a registry root, an application entry and that entry's name,
 * UUID, class and assembly fields, visible only within this assembly.
 */
namespace IXVEVO.ProactiveServices.Ccl.ApplicationsRegistry
{
	internal struct ApplicationsRegistryConstants
	{
        internal const string ApplicationsRegistryRootConstant = @"RadarRegisteredApplications";
        internal const string ApplicationsElementConstant = @"Application";
        internal const string NameElementConstant = @"Name";
        internal const string UuidElementConstant = @"UUID";
        internal const string ClassElementConstant = @"Class";
        internal const string AssemblyElementConstant = @"Assembly";
	}
}
