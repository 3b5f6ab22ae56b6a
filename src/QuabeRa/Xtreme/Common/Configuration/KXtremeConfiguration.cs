/*
 * Concrete configurations for this program. They give the profile name KanbanXtreme, from which
 * storage paths and the viewer's file name are derived.
 */
using QuabeRa.Core.Configuration;
using QuabeRa.Data.Interfaces;

namespace QuabeRa.Xtreme.Common.Configuration;

public class KXtremeConfiguration : SoftwareConfiguration, ISoftwareConfiguration
{
    public override string Profile => "KanbanXtreme";
}

public class KXtremeVersionConfiguration : VersionConfiguration, IVersionConfiguration
{
}
