/*
 * Lays out the main board screen as a split view: the board control on the left; on the right, the
 * selected card's documents, Open and Rename buttons, and the view model's web page control. A
 * document list view model is created through the type repository and pointed at the same board
 * view model. The right side refreshes when the card selection changes or a DocumentChangedEvent
 * is published. The left panel is swapped for the view model's current control on every property
 * change.
 */
using System.Linq;
using System.Windows.Forms;
using KanbanXtreme.UI.Interfaces;
using QuabeRa.Kanban.ViewModels;
using QuabeRa.ModuleBase.Interfaces;
using QuabeRa.Utils;
using QuabeRa.Utils.Events;
using QuabeRa.Xtreme.Common.Interfaces;
using QuabeRa.Xtreme.Common.ViewModels;

namespace KanbanXtreme.UI.Modules;

public class KanbanXtremeModule : SplitContainer, IDefaultModule
{
    readonly KanbanBoardDocumentViewModel viewModel;
    readonly ListBox documentList = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name" };

    public KanbanXtremeModule(IDefaultModuleViewModel defaultViewModel)
    {
        viewModel = (KanbanBoardDocumentViewModel)defaultViewModel;
        var documents = (DocumentListViewModel)TypeRepository.Create<IDocumentListViewModel>();
        documents.DocumentViewModel = viewModel;
        documents.MainViewModel = viewModel.ParentViewModel;
        documents.ReadOnly = viewModel.ReadOnly;
        var open = new Button { Text = "Open" };
        open.Click += (s, e) =>
        {
            if (documents.SelectedItem != null)
                documents.OpenDocument();
        };
        var rename = new Button { Text = "Rename...", Visible = !viewModel.ReadOnly };
        rename.Click += (s, e) => documents.EditDocument();
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
        buttons.Controls.AddRange(new Control[] { open, rename });
        Panel2.Controls.AddRange(new[] { documentList, buttons, ((IKanbanMainViewModel)viewModel).WebpageControl });
        documentList.SelectedIndexChanged += (s, e) => documents.SelectedItem = documentList.SelectedItem;
        viewModel.PropertyChanged += (s, e) => ShowBoard();
        viewModel.CardSelectionChanged += (s, e) => ShowDocuments();
        EventPublisher.EventSent += DocumentChanged;
        // The publisher's event is static and would otherwise keep this disposed control alive and
        // keep calling it, so the handler is removed on disposal.
        Disposed += (s, e) => EventPublisher.EventSent -= DocumentChanged;
        ShowBoard();
        Width = 1000;
        SplitterDistance = 650;
        // Panel2 keeps its width on resize, so extra width goes to the board.
        FixedPanel = FixedPanel.Panel2;
    }

    void ShowBoard()
    {
        Panel1.Controls.Clear();
        Panel1.Controls.Add(viewModel.Control);
    }

    void ShowDocuments()
    {
        documentList.Items.Clear();
        if (viewModel.SelectedCard != null)
            documentList.Items.AddRange(viewModel.SelectedCardDocuments.ToArray());
    }

    void DocumentChanged(object e)
    {
        if (e is DocumentChangedEvent)
            ShowDocuments();
    }
}
