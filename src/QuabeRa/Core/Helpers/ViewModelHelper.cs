/*
 * Wires a merge module's view model to its parent view model and to a document view model in one
 * call.
 */
using QuabeRa.Diagram.Documents.Interfaces;
using QuabeRa.Xtreme.Common.Modules;

namespace QuabeRa.Core.Helpers;

public static class ViewModelHelper
{
    public static void SetModuleParameters(DocumentMergeModule module, object parentViewModel, IDocumentModuleViewModel documentViewModel)
    {
        module.ViewModel.ParentViewModel = parentViewModel;
        module.ViewModel.DocumentViewModel = documentViewModel;
    }
}
