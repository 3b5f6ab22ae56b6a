/*
 * Abstract base for merge list view models: subclasses supply the documents, and Merge writes
 * their contents into one file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.Mvvm;
using QuabeRa.Diagram.Documents.Interfaces;
using QuabeRa.Word.Interfaces;

namespace QuabeRa.Xtreme.Common.ViewModels;

public abstract class DocumentMergeListViewModel : ISupportParentViewModel
{
    protected DocumentMergeListViewModel()
    {
    }

    protected DocumentMergeListViewModel(IDocumentModuleViewModel documentViewModel) => DocumentViewModel = documentViewModel;

    public object ParentViewModel { get; set; }

    public IDocumentModuleViewModel DocumentViewModel { get; set; }

    /// <summary>
    /// Calls GetDocuments on every read rather than keeping a list.
    /// </summary>
    public IList<IMergeObject> Documents => GetDocuments();

    protected abstract IList<IMergeObject> GetDocuments();

    /// <summary>
    /// Joins each Content with Environment.NewLine and replaces any existing file; an empty list
    /// writes an empty file.
    /// </summary>
    public void Merge(string path) => File.WriteAllText(path, string.Join(Environment.NewLine, GetDocuments().Select(d => d.Content)));
}
