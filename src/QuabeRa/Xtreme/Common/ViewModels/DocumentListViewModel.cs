/*
 * Abstract base for document list view models. It holds the links to the main and document view
 * models, the selection and a read-only flag, and gives subclasses a ModuleService for lookups
 * while they implement opening and editing.
 */
using QuabeRa.Diagram.Documents.Enums;
using QuabeRa.Diagram.Documents.Interfaces;
using QuabeRa.Xtreme.Common.Interfaces;
using QuabeRa.Xtreme.Common.Services;

namespace QuabeRa.Xtreme.Common.ViewModels;

public abstract class DocumentListViewModel : IDocumentListViewModel
{
    protected readonly ModuleService moduleService = new ModuleService();

    public object MainViewModel { get; set; }

    public IDocumentModuleViewModel DocumentViewModel { get; set; }

    public object SelectedItem { get; set; }

    public bool ReadOnly { get; set; }

    public abstract void OpenDocument();

    public abstract void EditDocument();

    protected abstract void EditDocument(ContentTypeEnum contentType, string id);
}
