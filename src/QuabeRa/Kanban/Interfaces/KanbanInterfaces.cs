/*
 * Contracts for a board view model that exposes the selected card and an event raised when it
 * changes.
 */
using System;
using QuabeRa.Kanban.BusinessObjects;

namespace QuabeRa.Kanban.Interfaces;

public interface IKanbanBoardViewModel
{
    KanbanCard SelectedCard { get; }

    event EventHandler CardSelectionChanged;
}

public interface IKanbanBoardDocumentViewModel
{
}
