/*
 * The file paths that a viewer installation copies.
 */
using System.Collections.Generic;

namespace QuabeRa.Installation.Interfaces;

public interface IInstallDetail
{
    List<string> Files { get; }
}
