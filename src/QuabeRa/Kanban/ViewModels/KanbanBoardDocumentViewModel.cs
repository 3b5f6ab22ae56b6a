/*
 * Base view model for one kanban board. Setting Project creates the card service on first use,
 * rebuilds the board control, clears the selected card and raises PropertyChanged, which the
 * module uses to swap in the new control. Subclasses supply the board type to load and the edit
 * action. A document opens in a plain modal text editor, and a changed text is saved back to its
 * Content.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Xpo;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data;
using QuabeRa.Diagram.Documents.Enums;
using QuabeRa.Diagram.Documents.Interfaces;
using QuabeRa.Kanban.BusinessObjects;
using QuabeRa.Kanban.Controls;
using QuabeRa.Kanban.Services;
using QuabeRa.Xtreme.Common.Services;

namespace QuabeRa.Kanban.ViewModels;

public abstract class KanbanBoardDocumentViewModel : INotifyPropertyChanged, IDocumentModuleViewModel, ISupportParentViewModel
{
    KanbanBoard project;
    KanbanCard selectedCard;
    protected KanbanCardService cardService;

    protected KanbanBoardDocumentViewModel() { }

    protected KanbanBoardDocumentViewModel(KanbanBoard board) => Project = board;

    public object ParentViewModel { get; set; }

    public bool ReadOnly { get; set; }

    public KanbanBoardControl Control { get; private set; }

    public bool HasCards => cardService.Cards.Any();

    public KanbanBoard Project
    {
        get => project;
        set
        {
            project = value;
            // The card service is created once and reads Project on each call, so later boards
            // reuse it. It must exist before the control is built, because the control queries
            // cards in its constructor.
            if (cardService == null)
                RegisterServices();
            Control = new KanbanBoardControl(this, cardService);
            // Resets the selection so the document list does not keep a card from the previous
            // board.
            SelectedCard = null;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Project)));
        }
    }

    public KanbanCard SelectedCard
    {
        get => selectedCard;
        set
        {
            selectedCard = value;
            CardSelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Needs a selected card, so callers check SelectedCard for null first, as the module does.
    /// </summary>
    public IEnumerable<KanbanCardDocumentItem> SelectedCardDocuments => cardService.GetDocuments(SelectedCard);

    public event EventHandler CardSelectionChanged;

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void RegisterServices() => cardService = new KanbanCardService(this);

    public abstract void Edit();

    protected abstract Type GetObjectType();

    public void Load(string id)
    {
        // Orders the boards so the one whose Oid text equals id comes first, because false sorts
        // before true. With no match, or a null id, it takes the first board of the subclass's
        // type; First throws when there is none.
        Project = new XPCollection<KanbanBoard>(DefaultConnectionManager.Instance.GetSession())
            .Where(b => GetObjectType().IsInstanceOfType(b)).OrderBy(b => b.Oid.ToString() != id).First();
    }

    public DialogResult ShowDialog(Form form) => ((IShowDialog)ParentViewModel).DialogService.ShowDialog(form);

    public void OpenDocument(string id, bool readOnly)
    {
        var document = new XPCollection<ModuleObject>(Project.Session).First(o => o.Oid.ToString() == id);
        var text = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, ReadOnly = readOnly, Text = document.Content };
        using (var form = new Form { Text = document.Name })
        {
            form.Controls.Add(text);
            ShowDialog(form);
        }
        // Commits only when the document is editable and its text changed, so closing without
        // edits writes nothing.
        if (!readOnly && text.Text != document.Content)
        {
            document.Content = text.Text;
            document.Save();
            document.Session.CommitChanges();
        }
    }

    public IEnumerable Documents(ContentTypeEnum contentType) => cardService.GetDocuments(contentType);

    public object GetDocument(string id, ContentTypeEnum contentType, Session session) => new ModuleService().GetModuleObject(contentType, id, session);
}
