/*
 * A marker interface for UI updates and a contract for showing research.
 */
namespace QuabeRa.Commands.Interfaces;

public interface IUpdateUI
{
}

public interface IResearch
{
    void ShowResearch();
}
