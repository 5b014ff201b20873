/*
 * Lets a user edit an ordered list of key names inside a modal, then hands the list back through
 * the modal's input value. On initialization it reads the "Keys" entry of the parent's
 * ParameterTemplateCollection, wraps each name with a numeric id, and installs Accept and Cancel
 * buttons. Keys are added by choosing a VirtualKeyCode name or by capturing presses in a Windows
 * Forms dialog, and are removed by id. IndexKey is the counter shared by every path that adds a
 * key.
 */
using CompoundDataModels.Parameters;
using IDELibrary.Core;
using IDELibrary.Services;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.Modal.Service;
using KeyCaptureForm;
using KeyCaptureForm.Structs;
using Microsoft.AspNetCore.Components;
using System.Windows.Forms;
using Engine.MouseKeyboard;

namespace KeyboardEventsIde.PulsationKeyIde
{
    public partial class KeysAssistant
    {
        [CascadingParameter]
        public GenericModal Parent { get; set; }
        [Inject]
        public DataIdeService DataIde { get; set; }

        public List<string> OptionKeys { get; set; }
        public List<KeysClass> SelectedKeys { get; set; }
        public string SelectedOption { get; set; }

        public KeyCaptureForm.KeyCaptureForm Form { get; set; }
        /// <summary>
        /// Next id to hand out. It only grows, so ids stay unique even after deletions. Example:
        /// loading ["A","B"] gives ids 0 and 1 and leaves the counter at 2; deleting id 0 and then
        /// adding a key gives that key id 2.
        /// </summary>
        public int IndexKey { get; set; } = 0;

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // The choices offered to AddKey are the member names of VirtualKeyCode.
            OptionKeys = Enum.GetNames(typeof(VirtualKeyCode)).ToList();

            // The stored value is read as a List<string> of key names held under the "Keys"
            // parameter.
            List<string> selectedKeysByUser = ((ParameterTemplateCollection)((object)Parent.InputValue))["Keys"].ParameterData as List<string>;

            if (selectedKeysByUser.Count == 0)
            {
                SelectedKeys = new List<KeysClass>();
            }
            else
            {
                SelectedKeys = new List<KeysClass>();
                foreach (var key in selectedKeysByUser)
                {
                    // Each loaded name gets the next sequential id, in the stored order.
                    SelectedKeys.Add(new KeysClass { IdKey = IndexKey, KeyName = key });
                    IndexKey++;
                }
            }

            Parent.SetButtons(new List<ButtonParams>() {
                new ButtonParams(
                Translator.Localization.Translate("Accept")!,
                SaveChanges,
                null,
                null,
                false,
                true),

                new ButtonParams(
                Translator.Localization.Translate("Cancel")!,
                CancelChanges,
                null,
                null,
                true,
                true),

            });

        }

        public void CaptureKey()
        {
            Form = new();
            // ShowDialog blocks until the capture form closes, so Form.Keys is read only after the
            // user has finished.
            Form.ShowDialog();
            foreach (var key in Form.Keys)
            {
                SelectedKeys.Add(new KeysClass { IdKey = IndexKey, KeyName = key.ToString() });
                IndexKey++;
            }
            // The form is disposed only after its Keys have been copied into SelectedKeys.
            Form.Dispose();
            StateHasChanged();
        }

        public void AddKey()
        {
            // Nothing is added when no option has been chosen.
            if (SelectedOption is null || SelectedOption == "") return;

            SelectedKeys.Add(new KeysClass
            {
                IdKey = IndexKey,
                KeyName = SelectedOption
            });
            IndexKey++;
            StateHasChanged();
        }

        public void DeleteKey(int id)
        {
            // When no entry has the id, FirstOrDefault yields null and Remove leaves the list as
            // it is.
            SelectedKeys.Remove(SelectedKeys.Where(x => x.IdKey == id).FirstOrDefault<KeysClass>());
        }

        /// <summary>
        /// Writes back only the names, in list order and without ids, then closes the modal,
        /// passing along the updated input value.
        /// </summary>
        public async Task SaveChanges()
        {
            ((ParameterTemplateCollection)((object)Parent.InputValue))["Keys"].UpdateValue(
                SelectedKeys
                    .Select(x => x.KeyName)
                    .ToList()
            );

            Parent.CloseAsync(ModalResult.Ok<object>(Parent.InputValue));
        }

        public async Task CancelChanges()
        {
            // Closes without writing SelectedKeys back, so edits made in this modal are not
            // stored.
            Parent.CloseAsync(ModalResult.Ok<object>(Parent.InputValue));
        }
    }

    /// <summary>
    /// Pairs a key name with an id, so entries with the same name can still be told apart when one
    /// is deleted.
    /// </summary>
    public class KeysClass
    {
        public int IdKey { get; set; }
        public string KeyName { get; set; }
    }
}
