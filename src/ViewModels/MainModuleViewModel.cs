/*
 * View model for the main Kanban board. On top of the board document base, it adds an edit dialog,
 * a webpage research service, Word document merging and a research window. RegisterServices
 * creates the webpage service, so WebpageControl only works after registration has run.
 * MainViewModel is read from the parent view model, and the research form is created lazily and
 * reused until it is disposed.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.Xpo;
using QuabeRa.Commands.Interfaces;
using QuabeRa.Core.Helpers;
using QuabeRa.Data;
using QuabeRa.Diagram.Documents.Enums;
using QuabeRa.Diagram.Documents.Forms;
using QuabeRa.Diagram.Documents.Interfaces;
using QuabeRa.Kanban.BusinessObjects;
using QuabeRa.Kanban.Services;
using KanbanXtreme.UI.Controls;
using QuabeRa.ModuleBase.Interfaces;
using QuabeRa.ModuleBase.ViewModels;
using QuabeRa.Xtreme.Common;
using QuabeRa.Xtreme.Common.Controls;
using QuabeRa.Xtreme.Common.Interfaces;
using QuabeRa.Xtreme.Common.ViewModels;
using QuabeRa.Xtreme.Common.Modules;
using System;
using KanbanXtreme.UI.Interfaces;
using QuabeRa.Kanban.Interfaces;
using QuabeRa.Kanban.ViewModels;

namespace KanbanXtreme.UI.ViewModels
{
    public class MainModuleViewModel : KanbanBoardDocumentViewModel, IDefaultModuleViewModel, IKanbanMainViewModel
    {
        #region Private Members

        /// <summary>
        /// Created in RegisterServices with the current ReadOnly value, and null before that.
        /// </summary>
        private KanbanWebpageService webpageService;
        private ResearchForm researchForm;

        #endregion

        #region Constructor

        public MainModuleViewModel()
        {
        }

        public MainModuleViewModel(KanbanBoard board) : base(board)
        {

        }

        #endregion

        #region Public Methods

        public IMainViewModel MainViewModel => ((ISupportParentViewModel)this).ParentViewModel as IMainViewModel;
        #endregion

        /// <summary>
        /// Casts Project to MainKanbanBoard, the type GetObjectType reports, so a project of
        /// another type throws here.
        /// </summary>
        private MainKanbanBoard MainProject => (MainKanbanBoard)Project;

        #region Methods

        protected override void RegisterServices()
        {
            base.RegisterServices();

            // Register the researcher
            webpageService = new KanbanWebpageService(this, ReadOnly);
        }

        public Control WebpageControl => webpageService.Control;

        public override void Edit()
        {
            // When the board has cards, only the name dialog is shown. An empty board gets the
            // full project dialog, and after OK the empty categories are checked if a control
            // exists.
            if (HasCards)
            {
                using (NameEditDialog dialog = new NameEditDialog())
                {
                    dialog.Entity = MainProject;
                    ShowDialog(dialog);
                }
            }
            else
            {
                using (MainProjectDialog dialog = new MainProjectDialog(MainProject))
                {
                    if (ShowDialog(dialog) == DialogResult.OK)
                    {
                        if (Control != null)
                            Control.CheckForEmptyCategories();
                    }
                }
            }
        }

        public void ShowMergeDocuments()
        {
            // Does nothing when no card carries a Word document, so the merge module is never
            // opened with nothing to merge.
            if (cardService.GetDocuments(ContentTypeEnum.Word).Count() > 0)
            {
                DocumentMergeModule module = new DocumentMergeModule(new KanbanMergeListViewModel());
                ViewModelHelper.SetModuleParameters(module, ((ISupportParentViewModel)this).ParentViewModel, this);
                MainViewModel.ShowModule(module);
            }
        }

        public void ShowResearch()
        {
            // A closed modeless form is disposed, so a new one is created in that case; otherwise
            // the existing window is shown again and brought to the front.
            if (researchForm is null || researchForm.IsDisposed)
                researchForm = new ResearchForm();

            researchForm.Show();
            researchForm.BringToFront();
        }

        protected override Type GetObjectType()
        {
            return typeof(MainKanbanBoard);
        }

        #endregion
    }
}
