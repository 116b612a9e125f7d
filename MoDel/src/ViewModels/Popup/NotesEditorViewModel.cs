/*
 * Backs a notes popup that lists earlier notes by capture time, with the current note last, and
 * lets the user add, edit or remove that current note. Only notes whose FormName is null pass the
 * tap and remove checks. The constructor clears FormName on its copy of the current note so that
 * it passes them. The view must supply ScrollToLastCommand and FocusCommand, which this model
 * invokes to scroll the list and focus the editor. Closing sends NotesEditorClosed with true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MoDel.Helpers;
using MoDel.Resx;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
	public class NotesEditorViewModel : ViewModelBase
	{
		public const string NotesEditorClosed = "NotesEditorClosed";

		#region Fields

		private System.Collections.ObjectModel.ObservableCollection<NoteFieldValue2> _notes;
		private NoteFieldValue2 _currentNote;
		private ICommand _scrollToLastCommand;
		private bool _isReadOnly;
		private string _editedNote;
		private bool _isEdited;
		private ICommand _focusCommand;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// The current note is copied field by field, so edits here change the copy and not the
		/// caller's currentNote instance. notesHistory must not be null, because OrderBy throws on
		/// a null source.
		/// </summary>
		public NotesEditorViewModel(NoteFieldValue2 currentNote, List<NoteFieldValue2> notesHistory, bool isReadOnly)
		{
			Title = TextResources.notes_title;
			if (currentNote != null)
			{
				var newCurrentNote = new NoteFieldValue2()
				{
					FormName = currentNote.FormName,
					CaptureDate = currentNote.CaptureDate,
					Value = currentNote.Value,
					UserName = currentNote.UserName,
					SectionName = currentNote.SectionName,
				};
				newCurrentNote.Id = currentNote.Id;
				CurrentNote = newCurrentNote;
			}

			// Ascending order puts the oldest note first, so ScrollToLast brings the latest into
			// view. The current note is appended after sorting, whatever its date.
			var notes = notesHistory
				.OrderBy(n => n.CaptureDate.DateTimeOffset)
				.ToList();

			if (CurrentNote != null)
			{
				// With FormName cleared, ItemTappedCommand and RemoveNoteCommand accept this note.
				CurrentNote.FormName = null;
				notes.Add(CurrentNote);
			}

			Notes = new System.Collections.ObjectModel.ObservableCollection<NoteFieldValue2>(notes);
			IsReadOnly = isReadOnly;
		}

		#endregion Constructors

		#region Properties

		public System.Collections.ObjectModel.ObservableCollection<NoteFieldValue2> Notes
		{
			get => _notes;
			set => SetProperty(ref _notes, value);
		}

		public NoteFieldValue2 CurrentNote
		{
			get => _currentNote;
			set => SetProperty(ref _currentNote, value);
		}

		public string EditedNote
		{
			get => _editedNote;
			set => SetProperty(ref _editedNote, value);
		}

		public ICommand ScrollToLastCommand
		{
			get => _scrollToLastCommand;
			set => SetProperty(ref _scrollToLastCommand, value);
		}

		public ICommand FocusCommand
		{
			get => _focusCommand;
			set => SetProperty(ref _focusCommand, value);
		}

		#endregion Properties

		#region Commands and command methods

		public new ICommand CloseCommand
		{
			get => new Command(
				AsyncCommand(
					async () =>
					{

						MessagingCenterHelper.Send(
							this,
							"NotesEditorClosed",
							true);
						await CloseView();
					}),
				CanExecuteCommand);
		}

		public ICommand ItemTappedCommand
		{
			// Tapping an editable note loads its text into EditedNote. It also sets _isEdited so
			// that OnEditorFocused does not overwrite that text.
			get => new Command((async (arg) =>
			{
				var note = arg as NoteFieldValue2;
				if (note != null && note.FormName == null)
				{
					_isEdited = true;
					EditedNote = note.Value;
					await ShowKeyboard();
				}
			}));
		}

		private async Task ShowKeyboard()
		{
			FocusCommand.Execute(null);
			await Task.CompletedTask;
		}

		public ICommand RemoveNoteCommand
		{
			get => new Command(
				(arg) =>
				{
					var note = arg as NoteFieldValue2;
					if (note != null && note.FormName == null)
					{
						// The note's Value is nulled after removal. When the note is CurrentNote,
						// the property still holds the object, so its Value then reads null.
						Notes.Remove(note);
						note.Value = null;
					}
				});
		}

		public ICommand AddNoteCommand
		{
			get => new Command(
				() =>
				{
					// Resetting _isEdited lets the next editor focus reload the current note's
					// value.
					_isEdited = false;
					if (CurrentNote == null)
					{
						// A CurrentNote is created even when EditedNote is empty and the command
						// returns without saving.
						CurrentNote = new NoteFieldValue2();
					}
					if (string.IsNullOrEmpty(EditedNote))
					{
						return;
					}

					// Each save stamps the local time and the current user, replacing the earlier
					// values.
					CurrentNote.CaptureDate = DateTime.Now;
					CurrentNote.Value = EditedNote;
					CurrentNote.UserName = App.CurrentIdentity.Username;
					EditedNote = null;
					if (!string.IsNullOrEmpty(CurrentNote.Value))
					{
						// Remove then Add moves the note to the end. An edited note therefore
						// reappears last, and a new one is appended only once, since Remove on an
						// absent item does nothing.
						Notes.Remove(CurrentNote);
						Notes.Add(CurrentNote);
					}
					ScrollToLast();
				});
		}

		#endregion Commands and command methods

		public bool IsReadOnly
		{
			get => _isReadOnly;
			// The callback raises IsEditingEnabled, which is computed from IsReadOnly, so its
			// bindings update too.
			set => SetProperty(
				ref _isReadOnly,
				value,
				() =>
				{
					OnPropertyChanged(nameof(IsEditingEnabled));
				});
		}

		public bool IsEditingEnabled => !IsReadOnly;

		#region Public Methods

		public override void OnAppearing()
		{
			base.OnAppearing();
			ScrollToLast();
		}

		private void ScrollToLast()
		{
			ScrollToLastCommand?.Execute(null);
		}

		/// <summary>
		/// Runs once per edit cycle. When no tap or earlier focus has set _isEdited, it waits 250
		/// ms and then fills EditedNote with the current note's value. With no CurrentNote it does
		/// nothing.
		/// </summary>
		public async Task OnEditorFocused()
		{
			if (_isEdited || CurrentNote == null)
			{
				return;
			}
			_isEdited = true;
			await Task.Delay(250);
			EditedNote = CurrentNote.Value;
		}

		#endregion Public Methods
	}
}
