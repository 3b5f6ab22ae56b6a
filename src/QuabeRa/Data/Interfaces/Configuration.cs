/*
 * Interfaces under which configurations are registered and then created through the type
 * repository.
 */
namespace QuabeRa.Data.Interfaces;

public interface ISoftwareConfiguration
{
    string Profile { get; }
}

public interface IVersionConfiguration
{
}
