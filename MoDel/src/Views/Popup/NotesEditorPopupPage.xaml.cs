/*
 * Popup page that builds a NotesEditorViewModel from a note, its history and a read-only flag,
 * then forwards the editor's focus event to that view model.
 */
namespace MoDel.Views.Popup
{
  using System;
  using System.Collections.Generic;
  using Xamarin.Essentials;
  using Xamarin.Forms;
  using Xamarin.Forms.Xaml;
  using P42.Utils;
  using MoDel.Localization;
  using MoDel.UI.Controls;
  using MoDel.UI.Controls.NotesList;
  using MoDel.ViewModels.Popup;
  using www.ralrador.com.MoDel.Entities;


  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class NotesEditorPopupPage : PopupPageBase
	{
    public NotesEditorPopupPage(NoteFieldValue2 note, List<NoteFieldValue2> notesHistory, bool isReadonly)
    {
      InitViewModel(new NotesEditorViewModel(note, notesHistory, isReadonly));
      InitializeComponent();
      LoadViewModel();
    }


    async void Editor_OnFocused(object sender, FocusEventArgs e)
    {
      // The cast relies on _viewModel holding the NotesEditorViewModel that the constructor passed
      // to InitViewModel.
      await ((NotesEditorViewModel)_viewModel).OnEditorFocused();
    }
  }
}
