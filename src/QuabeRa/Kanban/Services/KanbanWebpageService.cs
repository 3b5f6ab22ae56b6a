/*
 * Keeps a web address control in step with the selected card of a kanban board view model, in both
 * directions. A selection change pushes the card's URL into the control, and a new address in the
 * control is written back to the card and committed at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QuabeRa.Browser;
using QuabeRa.Kanban.BusinessObjects;
using QuabeRa.Kanban.Interfaces;

namespace QuabeRa.Kanban.Services
{
    public class KanbanWebpageService: INotifyPropertyChanged
    {
        IKanbanBoardViewModel viewModel;
        WebUrlControl webpageControl;

        public KanbanWebpageService(IKanbanBoardViewModel kanbanViewModel, bool isViewer = false)
        {
            viewModel = kanbanViewModel;
            viewModel.CardSelectionChanged += ViewModel_CardSelectionChanged;

            webpageControl = new WebUrlControl();
            webpageControl.IsReadOnly = isViewer;
            webpageControl.AddressChangedEvent += WebpageControl_AddressChangedEvent;
        }

        /// <summary>
        /// Read through the view model on every access, so it is null whenever no card is selected.
        /// </summary>
        KanbanCard card { get { return viewModel.SelectedCard; } }

        void ViewModel_CardSelectionChanged(object sender, EventArgs e)
        {
            // With no card selected, the control's Url is set to null.
            webpageControl.Url = card?.Url;
        }

        void WebpageControl_AddressChangedEvent(object sender, EventArgs e)
        {
            // Writes only when the addresses differ, so an event reporting the card's current URL
            // causes no save.
            if (card != null && card.Url != webpageControl.Url)
            {
                card.Url = webpageControl.Url;
                // Save followed by CommitChanges on the card's session persists the new address
                // immediately.
                card.Save();
                card.Session.CommitChanges();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public bool WebpagesChanged { get; set; }
        public Control Control { get { return webpageControl; } }
    }
}
