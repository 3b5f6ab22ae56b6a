namespace QuabeRa.Xtreme.Common.Interfaces;

public interface IDocumentListViewModel
{
}

/// <summary>
/// MainForm casts the detail view model to this for its merge command.
/// </summary>
public interface IDocumentMergeModuleViewModel
{
    void ShowMergeDocuments();
}
