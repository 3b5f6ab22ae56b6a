/*
 * The read-only name and content of a document that can be merged.
 */
namespace QuabeRa.Word.Interfaces;

public interface IMergeObject
{
    string Name { get; }

    string Content { get; }
}
