/*
 * Blazor modal editor for the images and mouse options of one activity. It reads the hosting
 * modal's parameter collection into component state when initialized, then lets the user capture,
 * add, rename, mark and remove images and change the click, button, movement, interval and timeout
 * settings; nothing is written back until Accept runs. The editor's images live in a dictionary
 * keyed by the shared ScreenCaptureParameters objects, each with a pending status, so deletions
 * stay reversible through Recover until Accept applies them. Accept also diffs the image ids
 * against those loaded at start and updates each affected image's activity and workflow
 * references. Several option members are static, so their values are shared by every instance of
 * the editor.
 */
using CompoundDataModels.Parameters;
using DataModels;
using Engine.MouseKeyboard;
using GlobalVariables;
using IDELibrary.Core;
using IDELibrary.Services;
using IDELibrary.Shared.InputComponents;
using IDELibrary.Shared.Modal.Service;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.SvgComponent;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace ImagesEventsIde
{
    /// <summary>
    /// Overrides BuildRenderTree directly instead of using Razor markup, so every render reads the
    /// current field values; handlers that run outside Blazor's own event dispatch request
    /// re-renders through InvokeAsync.
    /// </summary>
    public class ImagesEditorComponent : ComponentBase
    {
        /// <summary>
        /// Hosting modal. Its InputValue is cast to a ParameterTemplateCollection and indexed by
        /// key without checks, both in LoadParameters and in Accept, so every key used there must
        /// exist. It also receives the footer buttons and the close result.
        /// </summary>
        [CascadingParameter]
        private GenericModal Parent { get; set; }
        /// <summary>
        /// Source of the global image list, the selected activity and workflow, the variables and
        /// the image explorer reload hook used throughout.
        /// </summary>
        [Inject]
        public DataIdeService DataIde { get; set; }
        /// <summary>
        /// Fill colour handed to every SvgComponent drawn through AddSvg; the caret headers take
        /// their colour from their own SvgParams instead.
        /// </summary>
        [Parameter]
        public string IconsColor { get; set; } = "#324a5e";

        /// <summary>
        /// Pending action for an image in the editor's list. Marks are only applied by DeleteImages
        /// during Accept, so until then Recover can reset them all to noAction.
        /// </summary>
        private enum ImageStatus
        {
            noAction, delete, deleteAnchor
        }

        /// <summary>
        /// Package name passed to most Translate calls; the footer buttons and the capture button
        /// caption are translated without it.
        /// </summary>
        private const string TranslationPackage = "BasicPackageTranslator";

        /// <summary>
        /// Images linked to the activity while the dialog is open, keyed by the same
        /// ScreenCaptureParameters objects that sit in the global image list, so an edit through a
        /// key changes the shared object. Entries marked delete are hidden from the list but kept
        /// until Accept.
        /// </summary>
        private Dictionary<ScreenCaptureParameters, ImageStatus> Images = new Dictionary<ScreenCaptureParameters, ImageStatus>();
        /// <summary>
        /// Image whose preview and dimensions are shown. When nothing is selected it is a fresh
        /// blank instance rather than null, so render code reads its members without null checks;
        /// row highlighting compares by reference.
        /// </summary>
        private ScreenCaptureParameters SelectImage = new ScreenCaptureParameters();
        /// <summary>
        /// Status of SelectImage as captured at selection time; it picks the preview branch in
        /// BuildRenderTree and is updated by the delete, anchor and recover handlers.
        /// </summary>
        private ImageStatus SelectStatus = ImageStatus.noAction;
        /// <summary>
        /// Caret icons for the three collapsible sections; an SvgKey of CaretDown means expanded.
        /// The image and anchor dimension sections start collapsed and the advanced options start
        /// expanded.
        /// </summary>
        private SvgParams _svgCaretIconParams = new SvgParams("1em", "1em", "currentColor", SvgType.Fill.CaretRight, "Outline");
        private SvgParams _svgAnchorCaretIconParams = new SvgParams("1em", "1em", "currentColor", SvgType.Fill.CaretRight, "Outline");
        private SvgParams _svgOptionsCaretIconParams = new SvgParams("1em", "1em", "currentColor", SvgType.Fill.CaretDown, "Outline");

        /// <summary>
        /// captureButtonTitle and isRecapture change together: selecting an image switches to
        /// recapture mode and DeselectImage switches back, which decides whether TakeScreenShot
        /// appends a new image.
        /// </summary>
        private string captureButtonTitle = "Capture image";
        private bool isRecapture = false;
        private string ImagesPath { get; set; }
        /// <summary>
        /// Caption of the button that toggles the panel for adding existing images. ViewImages
        /// flips it between its two literal values and the removal handlers reset it by comparing
        /// the same literals, so changing one string means changing every comparison.
        /// </summary>
        public string TextBtnUpload { get; set; } = "Cargar imagen";
        private bool ViewImagesPanel { get; set; } = false;
        /// <summary>
        /// Image currently chosen in the add panel; AddVariable links it and then moves it to the
        /// next image still available.
        /// </summary>
        public ScreenCaptureParameters ImageToAdd { get; set; }
        /// <summary>
        /// Static, like the other option members below, so shared by every instance of this
        /// component. LoadParameters overwrites all of them except MoveToImage each time the dialog
        /// opens.
        /// </summary>
        public static string Click { get; set; }
        public static string TimeOut { get; set; }
        public static bool MoveToImage { get; set; }
        /// <summary>
        /// Ids of the images linked to the activity; Accept rebuilds it from the dictionary before
        /// writing it to the ImageIds parameter.
        /// </summary>
        public List<Guid?> ImagesGuids = new List<Guid?>();
        /// <summary>
        /// Snapshot of the ids at load time, minus ids whose image is missing from the global list;
        /// Accept diffs against it to decide which images gain or lose this activity's references.
        /// </summary>
        public List<Guid?> PreviousImagesGuids = new List<Guid?>();
        /// <summary>
        /// Option texts for the click-type select. LoadParameters, updateClick and Accept compare
        /// against these exact literals, so they must stay in step.
        /// </summary>
        public static List<string> DropDownTypeOfClick = new List<string>()
        {
            "No Click",
            "Click",
            "Press",
            "Release"
        };

        public static string Button { get; set; } = "";
        /// <summary>
        /// Button option texts; Accept maps Left Button to LEFT, Right Button to RIGHT and anything
        /// else to MIDDLE.
        /// </summary>
        public static List<string> DropDownButton = new List<string>()
        {
            "Left Button",
            "Right Button",
            "Centre Button"
        };

        /// <summary>
        /// Kept as a string because it is edited through a variable input; updateClick resets it to
        /// "1" or "0".
        /// </summary>
        public static string ClickCount { get; set; } = "0";

        public static string Interval { get; set; } = "0";

        /// <summary>
        /// Movement option texts, matched by literal in LoadParameters, UpdateMoveToImage and
        /// Accept.
        /// </summary>
        public static List<string> DropDownMovement = new List<string>()
        {
            "No move",
            "Instant",
            "Slow",
            "Fast"
        };

        /// <summary>
        /// Accept maps Slow to 20, Fast to 10, Instant to 0 and anything else to -1 with moving
        /// disabled.
        /// </summary>
        public static string MovementDelay { get; set; } = "Instant";
        /// <summary>
        /// True when the click type is No Click; it disables the click count input and the button
        /// select.
        /// </summary>
        public static bool NoClick { get; set; } = true;

        /// <summary>
        /// Stylesheet emitted as raw markup at the start of every render, so the classes below
        /// style this component's elements.
        /// </summary>
        private const string EditorStyle = @"<style>

    div {
        border-color: var(--main-border-color, #405D74);
        border-width: 0.0625rem;
    }

    .thumbnail_div {
        height: 8rem;
        width: 6.25rem;
        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
        border-width: 0.031rem;
        background-color: var(--secondary-bg-color, #F8F8F8);
        display: flex;
        align-items: center;
        justify-content: center;
    }

    .short_text_box {
        word-wrap: break-word;
        width: 3.125rem;
        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
        text-align: right;
    }

    /*ZOOM IMG*/
    .img_full {
        z-index: 90;
    }

    a.zoom .full {
        display: none;
    }

    a.zoom .thumb {
        display: inline;
    }

    a.zoom:active .thumb {
        display: none;
    }

    a.zoom:active .full {
        display: inline;
    }
    /*****************/

    .brk-images-editor-container {
        align-content: center;
        font-family: var(--secondary--font-family Lato);
        font-size: var(--secondary--font-size, min(max(2vh,4px),12px));
        color: var(--secondary-text-color, #2C3E50);
        letter-spacing: 0rem;
        min-width: 100%;
        width: 45em;
        /* height: 100%; */
        overflow-y: auto;
    }

    .brk-images-editor-flex-columns-container {
        display: flex;
        flex-direction: row;
        flex-wrap: wrap;
    }

        .brk-images-editor-flex-columns-container > .brk-images-editor-flex-two-columns {
            width: 50%;
        }

        .brk-images-editor-flex-columns-container > .brk-images-editor-flex-one-column {
            width: 25%;
        }

        .brk-images-editor-flex-columns-container > .brk-images-editor-flex-one-column-options {
            width: 25%;
            margin-top: 5%;
            margin-right: 2%;
        }

        .brk-images-editor-flex-columns-container > .brk-images-editor-flex-three-columns {
            width: 50%;
            position: relative;
        }

        .brk-images-editor-flex-columns-container > .brk-images-editor-flex-five-columns {
            width: 25%;
        }

        .brk-images-editor-flex-columns-container > .brk-images-editor-flex-five-columns-header {
            width: 25%;
            margin-left: -10%;
        }

    .brk-images-editor-button-dark-gradient {
        font-family: var(--main-font-family, Lato);
        font-size: var(--main-font-size, min(max(2vh,4px),12px));
        background: transparent linear-gradient(180deg, var(--main-button-bg-color-start, #324A5E) 0%, var(--main-button-bg-color-end, #507492) 0%, var(--main-button-bg-color-start, #324A5E) 100%) 0% 0% no-repeat padding-box;
        border: 0.0625rem solid var(--main-button-border-color, #405D74);
        opacity: 1;
        color: var(--main-text-color,#FAFAFA);
        padding: 0.375rem;
        margin: 0.125rem;
        width: 5.9375rem;
    }

        .brk-images-editor-button-dark-gradient:hover {
            background: var(--main-button-bg-color-active, #405d74) 0% 0% no-repeat padding-box;
            border: 0.0625rem solid var(--main-button-border-color-active, #50718b);
        }

    .brk-images-editor-button-light-gradient {
        font-family: var(--main-font-family, Lato);
        font-size: var(--main-font-size, min(max(2vh,4px),12px));
        background: transparent linear-gradient(180deg, var(--secondary-button-bg-color-start, #F8F8F8) 0%, var(--secondary-button-bg-color-end, #AAB4C1) 100%) 0% 0% no-repeat padding-box;
        border: 0.0625rem solid var(--secondary-button-border-color, #AAB4C1);
        opacity: 1;
        padding: 0.375rem;
        margin: 0.125rem;
        width: 100%;
    }

        .brk-images-editor-button-light-gradient:hover {
            background: var(--secondary-button-bg-color-active, #A3BD31) 0% 0% no-repeat padding-box;
            border: 0.0625rem solid var(--secondary-button-border-color-active, #8996a8);
        }


    .brk-button-add {
        font-family: var(--main-font-family, Lato);
        font-size: var(--main-font-size, min(max(2vh,4px),12px));
        background: transparent linear-gradient(180deg, var(--secondary-button-bg-color-start, #F8F8F8) 0%, var(--secondary-button-bg-color-end, #AAB4C1) 100%) 0% 0% no-repeat padding-box;
        border: 0.0625rem solid var(--secondary-button-border-color, #AAB4C1);
        opacity: 1;
        margin-left: 5%;
        width: 35%;
    }

        .brk-button-add:hover {
            background: var(--secondary-button-bg-color-active, #A3BD31) 0% 0% no-repeat padding-box;
            border: 0.0625rem solid var(--secondary-button-border-color-active, #8996a8);
        }


    .brk-images-editor-text {
        font-weight: bold;
        text-align: center;
        font-family: var(--main-font-family, Lato);
        font-size: var(--main-font-size, min(max(2vh,4px),12px));
    }

    .brk-images-editor-input-name {
        border: none;
        width: 90%;
        max-width: 90%;
        min-width: 90%;
        background-color: transparent;
    }

    .brk-images-editor-btn-image {
        border-width: 0.1em;
    }

    .brk-images-editor-btn-image-remove {
        border-width: 0.1em;
    }

    .brk-images-editor-edit-btn-trash {
        width: 2.5625rem;
        position: absolute;
        top: 0;
        left: 0;
    }

    .brk-images-editor-edit-btn-add-remove-anchor {
        width: 2.5625rem;
        margin-bottom: 0%;
        position: absolute;
        bottom: 0;
        left: 0;
    }

    .brk-images-editor-edit-btn-delete-anchor {
        width: 2.5625rem;
        position: absolute;
        top: 0;
        right: 0;
    }

    .brk-images-editor-zoom-area {
        position: absolute;
        top: 50%;
        left: 50%;
        transform: translate(-50%, -50%);
        opacity: 1;
        z-index: 100;
    }

    .brk-images-editor-thumbnail-margin {
        margin-left: 20%;
        margin-right: 10%;
    }

    .brk-images-editor-capture-btn {
        margin-top: 2px;
        width: 120px;
    }

    .brk-images-editor-capture-text {
        margin-top: 0.125rem;
        width: 7.5rem;
    }

    .brk-images-editor-caret {
        border: none;
        margin-right: 2%;
        background-color: transparent;
    }


    .brk-editor-cols {
        display: grid;
        grid-template-columns: repeat(8, 1fr);
        grid-gap: 0.313rem;
        margin: 2%;
    }

    .brk-four-columns {
        display: grid;
        grid-template-columns: 1fr 1fr 1fr 1fr; /* Dos columnas de igual ancho */
        gap: 2%;
        max-height: 8rem;
        margin: 2%;
    }

    .brk-three-columns {
        display: grid;
        grid-template-columns: 1fr 1fr 1fr; /* tres columnas de igual ancho */
        gap: 2%;
        max-height: 8rem;
        margin: 2%;
    }

    .brk-two-columns {
        display: grid;
        grid-template-columns: 1fr 1fr; /* Dos columnas de igual ancho */
        gap: 2%;
        max-height: 8rem;
        margin: 2%;
    }


    .brk-column {
        text-align: left;
    }

    .brk-dropdown2 {
        width: 100%;
        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
        border-radius: 0.313rem;
        background: var(--secondary-bg-color, #F8F8F8) 0% 0% no-repeat padding-box;
    }

    .brk-dropdown {
        width: 100%;
        border-radius: 0.313rem;
        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
        background: var(--secondary-bg-color, #F8F8F8) 0% 0% no-repeat padding-box;
    }

    .brk-textbox {
        width: 45%;
        border-radius: 0.313rem;
        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
        background: var(--secondary-bg-color, #F8F8F8) 0% 0% no-repeat padding-box;
        text-align: right;
    }

    .brk-checkbox {
        margin-top: 5px;
    }

    .brk-label {
        width: 50%;
    }
    /*images*/


    .brk-image-column {
        max-height: 8rem;
        min-height: 8rem;
        width: 100%;
        min-width: 100%;
        max-width: 100%;
        position: relative;
        margin-left: 0%;
    }


    .brk-image-list-column {
        overflow-y: auto;
        overflow-x:hidden;
        max-height: 8rem;
        min-height: 8rem;
        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
    }

    .brk-image-list-right-column {
        height: 100%;
        max-height: 100%;
        min-height: 100%;
        width: 100%;
        min-width: 100%;
        max-width: 100%;
    }

    .list-element {
        display: flex;
        align-items: center;
        margin-bottom: 3px; /* Espacio entre elementos de la lista */
        width: 90%;
        min-width: 100%;
        max-width: 100%;
    }

        .list-element.selected {
            background-color: #ededed;
            border-radius: 4px;
        }

    .logo-svg {
        margin-right: 5%; /* Espacio entre el logo y el input text */
    }

    .input-name {
        width: 100%;
    }

    .whitespace {
        margin-top: 0.875rem;
        margin-bottom: 0.875rem;
    }

    .brk-image-variable-input {
        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
        border-radius: 0.313rem;
    }
</style>

";

        /// <summary>
        /// Loads the parameters into component state, makes the first linked image the initial add
        /// candidate, and installs the footer buttons: Accept commits, Cancel closes without
        /// writing parameters, and Recover clears pending marks, with RecoverButtonDisabled passed
        /// along for its enabled state.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            ImagesPath = Globals.Config.ImagesPath;

            ParameterTemplateCollection parameters = (ParameterTemplateCollection?)Parent.InputValue!;
            var isMouseActivity = false;
            LoadParameters();

            if (Images.Count() > 0)
            {
                // Set before the first render; ViewImages and AddVariable later replace it with an
                // image that is not yet linked.
                ImageToAdd = Images.Keys.First();
            }

            // LoadParameters always assigns Button from its option list, so this fallback only
            // applies if that mapping changes.
            if (string.IsNullOrEmpty(Button))
                Button = "Left Button";

            Parent.SetButtons(new List<ButtonParams>
            {
                new ButtonParams(Translator.Localization.Translate("Accept"), Accept, null, null, false, true),
                new ButtonParams(Translator.Localization.Translate("Cancel"), Close, null, null, true, true),
                new ButtonParams(Translator.Localization.Translate("Recover"), RecoverDeletedImages, null, null, true, false, null, null, RecoverButtonDisabled)
            });
        }

        /// <summary>
        /// Reads each parameter by key with direct casts, so each key must exist and hold the cast
        /// type. Boolean flags and numeric codes are turned into the option strings the selects
        /// display, and the linked ids are resolved against the global image list.
        /// </summary>
        private void LoadParameters()
        {
            ParameterTemplateCollection parameters = (ParameterTemplateCollection?)Parent.InputValue!;
            var mouseRelease = (bool)parameters["MouseRelease"].ParameterData!;
            var mousePress = (bool)parameters["MousePress"].ParameterData!;
            var moveToImage = (bool)parameters["MoveToImage"].ParameterData!;
            var click = (bool)parameters["Click"].ParameterData!;
            var clickCount = (string)parameters["ClickCount"].ParameterData!;
            Interval = (string)parameters["Interval"].ParameterData!;
            var movementDelay = (int)parameters["MovementDelay"].ParameterData!;
            var button = (MouseEngine.MOUSE_BUTTONS)parameters["Button"].ParameterData!;

            // An empty ImageIds list leaves both id lists as their empty initial values. Otherwise
            // ImagesGuids refers to the parameter's own list while the snapshot is an independent
            // copy made by ToList.
            if (((List<Guid?>)parameters["ImageIds"].ParameterData!).Count > 0)
            {
                ImagesGuids = (List<Guid?>)parameters["ImageIds"].ParameterData!;
                PreviousImagesGuids = ImagesGuids.ToList(); // Copy from ImagesGuids
            }

            TimeOut = (string)parameters["TimeOut"].ParameterData!;

            // Opcion Tipo de Click
            if (mouseRelease)
            {
                // Flags are checked in the order Release, Press, Click, so when several are true
                // the first wins; for example MousePress and Click both true loads as Press.
                NoClick = false;
                Click = DropDownTypeOfClick.Find(e => e.Equals("Release"))!;
            }
            else if (mousePress)
            {
                NoClick = false;
                Click = DropDownTypeOfClick.Find(e => e.Equals("Press"))!;
            }
            else if (click)
            {
                NoClick = false;
                Click = DropDownTypeOfClick.Find(e => e.Equals("Click"))!;
            }
            else
            {
                NoClick = true;
                Click = DropDownTypeOfClick.Find(e => e.Equals("No Click"))!;
            }

            // Any button value other than LEFT or RIGHT, MIDDLE included, shows as Centre Button.
            if (button == MouseEngine.MOUSE_BUTTONS.LEFT)
            {
                Button = DropDownButton.Find(e => e.Equals("Left Button"))!;
            }
            else if (button == MouseEngine.MOUSE_BUTTONS.RIGHT)
            {
                Button = DropDownButton.Find(e => e.Equals("Right Button"))!;
            }
            else
            {
                Button = DropDownButton.Find(e => e.Equals("Centre Button"))!;
            }

            // Delay codes map to options: 20 is Slow, 10 or 5 is Fast, 0 is Instant, anything else
            // such as -1 is No move. A stored 5 loads as Fast and Accept writes it back as 10.
            if (movementDelay == 20)
            {
                MovementDelay = DropDownMovement.Find(e => e.Equals("Slow"))!;
                moveToImage = true;
            }
            else if (movementDelay == 10 || movementDelay == 5)
            {
                MovementDelay = DropDownMovement.Find(e => e.Equals("Fast"))!;
                moveToImage = true;
            }
            else if (movementDelay == 0)
            {
                MovementDelay = DropDownMovement.Find(e => e.Equals("Instant"))!;
                moveToImage = true;
            }
            else
            {
                MovementDelay = DropDownMovement.Find(e => e.Equals("No move"))!;
                moveToImage = false;
            }

            // A null count shows as "0".
            if (clickCount != null)
            {
                ClickCount = clickCount;
            }
            else
            {
                ClickCount = "0";
            }

            // Load images
            foreach (var capture in ImagesGuids)
            {

                // Ids with no matching image in the global list are skipped and dropped from the
                // snapshot, so Accept neither shows them nor looks up a missing image's
                // references; they also leave ImageIds once Accept writes the rebuilt list.
                if (DataIde.DataManagementInstance.Images.Any(image => image.Id == capture))
                {
                    // A repeated id resolves to the same object, and Dictionary.Add throws
                    // ArgumentException for a key already present.
                    Images.Add(DataIde.DataManagementInstance.Images.FirstOrDefault(image => image.Id == capture)!, ImageStatus.noAction);
                }
                else
                {
                    PreviousImagesGuids.Remove(capture);
                }
            }
        }

        /// <summary>
        /// Renames an image from its list input. An unchanged value returns at once; a value
        /// starting with a space or holding one of the listed characters shows a message box and
        /// leaves Name as it was.
        /// </summary>
        private void FileNameChanged(ChangeEventArgs args, ScreenCaptureParameters image)
        {
            var value = (string)args.Value!;
            if (value.Equals(image.Name)) return;

            if (value.StartsWith(" ") || Regex.IsMatch(value, @"[<>:""|?*/]"))  // StartsWith(" ") evita errores al re capturar o cargar la imagen(genera archivos fantasma)
            {
                MessageBox.Show("Nombre no permitido");
                return;
            }

            image.Name = value;

            // Only an image that already has an anchor gets its anchor name rewritten, as the new
            // name plus "_anchor"; renaming to "login" gives "login_anchor".
            if (image.AnchorName != null)
            {
                image.AnchorName = value + "_anchor";
            }
            // The rename changes the shared image object immediately, so the explorer is reloaded
            // and the data flagged as changed even if the dialog is later cancelled.
            InvokeAsync(DataIde.ReloadManagement.ReloadImageExplorer);
            DataIde.DataManagementInstance.HasChanges = true;
        }

        /// <summary>
        /// Marks an image for deletion instead of removing it, so Recover can undo it; DeleteImages
        /// removes it during Accept. The selection status follows so the preview hides the image,
        /// and the modal is asked to refresh.
        /// </summary>
        private void DeleteImage(ScreenCaptureParameters image)
        {
            Images[image] = ImageStatus.delete;

            SelectStatus = ImageStatus.delete;
            Parent.Refresh();

            InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Removes the image with the given id from the list at once, with no pending mark, so
        /// Recover cannot bring it back; it can still be re-added from the available images. The
        /// selection moves to the first entry not marked for deletion, or to a blank instance.
        /// </summary>
        private void RemoveImageFromActivity(Guid? imageId)
        {
            Images.Remove(Images.Keys.FirstOrDefault(image => image.Id == imageId)!);

            if (Images.Where(e => e.Value != ImageStatus.delete).Count() > 0)
            {
                SelectImage = Images.Where(e => e.Value != ImageStatus.delete).First().Key;
                SelectStatus = Images.Where(e => e.Value != ImageStatus.delete).First().Value;
            }
            else
            {
                SelectImage = new ScreenCaptureParameters();
                SelectStatus = ImageStatus.noAction;
            }

            InvokeAsync(StateHasChanged);

            // Closes the add panel and resets its caption whenever some global image is not
            // linked, which holds whenever the removed image is itself in the global list.
            if (DataIde.DataManagementInstance.Images.Where(e => !Images.Keys.Contains(e)).Count() > 0)
            {
                ViewImagesPanel = false;

                if (TextBtnUpload.Equals("Cerrar carga"))
                {
                    TextBtnUpload = "Cargar imagen";
                }
            }

            // Recomputes the same selection and also switches the capture button to the matching
            // mode.
            UpdateSelectionAfterDelete();
        }

        /// <summary>
        /// Same steps as the id overload for a known image object; the trash button calls this one
        /// with SelectImage.
        /// </summary>
        private void RemoveImageFromActivity(ScreenCaptureParameters image)
        {
            Images.Remove(image);
            if (Images.Where(e => e.Value != ImageStatus.delete).Count() > 0)
            {
                SelectImage = Images.Where(e => e.Value != ImageStatus.delete).First().Key;
                SelectStatus = Images.Where(e => e.Value != ImageStatus.delete).First().Value;
            }
            else
            {
                SelectImage = new ScreenCaptureParameters();
                SelectStatus = ImageStatus.noAction;
            }

            InvokeAsync(StateHasChanged);

            if (DataIde.DataManagementInstance.Images.Where(e => !Images.Keys.Contains(e)).Count() > 0)
            {
                ViewImagesPanel = false;

                if (TextBtnUpload.Equals("Cerrar carga"))
                {
                    TextBtnUpload = "Cargar imagen";
                }
            }

            UpdateSelectionAfterDelete();
        }

        /// <summary>
        /// Marks only the anchor for removal; the preview then shows the image alone, and
        /// DeleteImages clears the anchor fields during Accept unless Recover resets the mark
        /// first.
        /// </summary>
        private void DeleteAnchor(ScreenCaptureParameters image)
        {
            Images[image] = ImageStatus.deleteAnchor;
            SelectStatus = ImageStatus.deleteAnchor;
            InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Toggles whether the anchor is used while keeping its data, so the add-anchor button can
        /// turn it back on; unlike DeleteAnchor this changes the shared object immediately.
        /// </summary>
        private void ChangeAnchorStatus(ScreenCaptureParameters image)
        {
            image.Anchor = !image.Anchor;
        }

        /// <summary>
        /// Disabled unless at least one entry carries a delete or deleteAnchor mark.
        /// </summary>
        public bool RecoverButtonDisabled()
        {
            return !Images.Where(i => i.Value != ImageStatus.noAction).Any();
        }

        /// <summary>
        /// Clears every pending mark. Entries already removed by RemoveImageFromActivity are no
        /// longer in the dictionary and are not restored.
        /// </summary>
        private async Task RecoverDeletedImages()
        {
            foreach (var image in Images.Where(i => i.Value != ImageStatus.noAction))
            {
                Images[image.Key] = ImageStatus.noAction;
            }
            SelectStatus = ImageStatus.noAction;

            InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Cancel path: closes with an Ok result carrying no data and writes no parameters, so
        /// pending marks are dropped, while changes made directly to image objects and images
        /// captured into the global list remain.
        /// </summary>
        private async Task Close()
        {
            Parent.CloseAsync(ModalResult.Ok());
        }

        /// <summary>
        /// Applies pending marks, maps the option strings back to flags and codes, writes every
        /// parameter into the modal's collection, updates references for the image ids that
        /// changed, and closes with the updated collection.
        /// </summary>
        private async Task Accept()
        {
            bool mouseRelease = false;
            bool mousePress = false;
            bool moveToImage = false;
            bool click = false;
            string clickCount = "0";
            string interval = "0";
            int movementDelay = 0;
            string timeOut = "0";

            // Must run before the ids are rebuilt so delete-marked images are left out of ImageIds
            // and lose their references. When it empties the list it calls CloseAsync itself;
            // Accept does not return there and still writes the parameters below.
            DeleteImages();


            MouseEngine.MOUSE_BUTTONS button;

            // With No Click all three click flags stay false but the chosen button is still
            // stored; this switch and the if chain below map the same strings to the same buttons.
            if (NoClick)
            {
                click = false;
                mouseRelease = false;
                mousePress = false;

                switch (Button)
                {
                    case "Left Button":
                        button = MouseEngine.MOUSE_BUTTONS.LEFT;
                        break;

                    case "Right Button":
                        button = MouseEngine.MOUSE_BUTTONS.RIGHT;
                        break;

                    default:
                        button = MouseEngine.MOUSE_BUTTONS.MIDDLE;
                        break;
                }
            }
            else
            {

                // Any click type other than Click or Release, Press included, sets mousePress.
                if (Click.Equals("Click"))
                {
                    click = true;
                }
                else if (Click.Equals("Release"))
                {
                    mouseRelease = true;
                }
                else
                {
                    mousePress = true;
                }

                if (Button.Equals("Left Button"))
                {
                    button = MouseEngine.MOUSE_BUTTONS.LEFT;
                }
                else if (Button.Equals("Right Button"))
                {
                    button = MouseEngine.MOUSE_BUTTONS.RIGHT;
                }
                else
                {
                    button = MouseEngine.MOUSE_BUTTONS.MIDDLE;
                }
            }

            List<ScreenCaptureParameters> MainImages = new List<ScreenCaptureParameters>(Images.Keys);
            timeOut = TimeOut;
            // Defaults to true and only the No move branch clears it; the static MoveToImage set
            // by UpdateMoveToImage is not read here.
            moveToImage = true;
            clickCount = ClickCount;
            // Slow gives 20, Fast 10, Instant 0; No move gives -1 with moveToImage false.
            if (MovementDelay.Equals("Slow"))
            {
                movementDelay = 20;
            }
            else if (MovementDelay.Equals("Fast"))
            {
                movementDelay = 10;
            }
            else if (MovementDelay.Equals("Instant"))
            {
                movementDelay = 0;
            }
            else
            {
                moveToImage = false;
                movementDelay = -1;
            }
            interval = Interval;

            ((ParameterTemplateCollection?)Parent.InputValue!)["MouseRelease"].UpdateValue(mouseRelease);
            ((ParameterTemplateCollection?)Parent.InputValue!)["MousePress"].UpdateValue(mousePress);
            ((ParameterTemplateCollection?)Parent.InputValue!)["MoveToImage"].UpdateValue(moveToImage);
            ((ParameterTemplateCollection?)Parent.InputValue!)["Click"].UpdateValue(click);
            ((ParameterTemplateCollection?)Parent.InputValue!)["ClickCount"].UpdateValue(clickCount);
            ((ParameterTemplateCollection?)Parent.InputValue!)["Interval"].UpdateValue(interval);
            ((ParameterTemplateCollection?)Parent.InputValue!)["MovementDelay"].UpdateValue(movementDelay);
            ((ParameterTemplateCollection?)Parent.InputValue!)["TimeOut"].UpdateValue(timeOut);
            ((ParameterTemplateCollection?)Parent.InputValue!)["Button"].UpdateValue(button);

            // Rebuilt from the entries left after DeleteImages, so it includes images added or
            // captured in this session.
            ImagesGuids = Images.Keys.Select(im => im.Id).ToList();

            // Example: loaded ids A and B with current ids B and C give A to delete and C to add;
            // B's references are left untouched.
            List<Guid?> ImagesGuidsToDelete = PreviousImagesGuids.Where(id => !ImagesGuids.Contains(id)).ToList();
            List<Guid?> ImagesGuidsToAdd = ImagesGuids.Where(id => !PreviousImagesGuids.Contains(id)).ToList();

            // Each id here comes from the pruned snapshot, so its image exists in the global list,
            // which the null-forgiving lookups rely on. The selected activity must have an Id,
            // since its Value is read directly.
            ImagesGuidsToDelete.ForEach(imageToDelete =>
            {
                DataIde.DataManagementInstance.Images
                .FirstOrDefault(image => image.Id == imageToDelete)!.ActivitiesReferences.Remove(DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id!.Value);

                DataIde.DataManagementInstance.Images
                .FirstOrDefault(image => image.Id == imageToDelete)!.WorkflowReferences.Remove(DataIde.DataManagementInstance.SelectedWorkflow.Id);
            });

            // Linked images come from the global list or were appended to it by TakeScreenShot, so
            // the lookup finds them.
            ImagesGuidsToAdd.ForEach(imageToAdd =>
            {
                DataIde.DataManagementInstance.Images
                .FirstOrDefault(image => image.Id == imageToAdd)!.ActivitiesReferences.Add(DataIde.DataManagementInstance.SelectedActivity.InternalParameters.Id!.Value);

                DataIde.DataManagementInstance.Images
                .FirstOrDefault(image => image.Id == imageToAdd)!.WorkflowReferences.Add(DataIde.DataManagementInstance.SelectedWorkflow.Id);
            });

            ((ParameterTemplateCollection?)Parent.InputValue!)["ImageIds"].UpdateValue(ImagesGuids);

            // Closes with the same collection object that was updated in place above.
            Parent.CloseAsync(ModalResult.Ok(Parent.InputValue));
        }

        /// <summary>
        /// Applies pending marks: delete-marked entries leave the dictionary, and deleteAnchor
        /// entries keep the image but have every anchor field reset on the shared object. Although
        /// declared async, it contains no await, so it runs to completion before Accept continues.
        /// </summary>
        private async void DeleteImages()
        {
            foreach (var pair in Images.Where(i => i.Value == ImageStatus.delete))
            {
                Images.Remove(pair.Key);
            }

            foreach (var pair in Images.Where(i => i.Value == ImageStatus.deleteAnchor))
            {
                pair.Key.Anchor = false;
                pair.Key.AnchorBase64 = null;
                pair.Key.AnchorName = null;
                pair.Key.AnchorWidth = 0;
                pair.Key.AnchorHeight = 0;
                pair.Key.AnchorPositionX = 0;
                pair.Key.AnchorPositionY = 0;
            }

            // With nothing left it closes the modal itself with the parameter collection.
            if (Images.Count == 0)
            {
                Parent.CloseAsync(ModalResult.Ok(Parent.InputValue));
            }

            // Picks a new selection from what remains so a later render does not show a removed
            // image.
            UpdateSelectionAfterDelete();

            InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// The status comes from the pair captured when the list was rendered; selecting any image
        /// switches the capture button to recapture mode.
        /// </summary>
        private void ChangeSelectImage(ScreenCaptureParameters image, ImageStatus status)
        {
            SelectImage = image;
            SelectStatus = status;
            captureButtonTitle = "Recapture image";
            isRecapture = true;
        }

        /// <summary>
        /// Each caret toggle flips between CaretRight and CaretDown; BuildRenderTree expands a
        /// section only on CaretDown.
        /// </summary>
        private void ChangeImageCaret()
        {
            _svgCaretIconParams.SvgKey = _svgCaretIconParams.SvgKey == SvgType.Fill.CaretRight ? SvgType.Fill.CaretDown : SvgType.Fill.CaretRight;
        }

        private void ChangeAnchorCaret()
        {
            _svgAnchorCaretIconParams.SvgKey = _svgAnchorCaretIconParams.SvgKey == SvgType.Fill.CaretRight ? SvgType.Fill.CaretDown : SvgType.Fill.CaretRight;
        }

        private void ChangeOptionsCaret()
        {
            _svgOptionsCaretIconParams.SvgKey = _svgOptionsCaretIconParams.SvgKey == SvgType.Fill.CaretRight ? SvgType.Fill.CaretDown : SvgType.Fill.CaretRight;
        }

        /// <summary>
        /// Queues TakeScreenShot on the current synchronization context with Post, so the capture
        /// dialog opens after this click handler returns instead of inside it;
        /// SynchronizationContext.Current must be set when the handler runs.
        /// </summary>
        private void ScreenShot()
        {
            SynchronizationContext.Current.Post(TakeScreenShot, null);
        }

        /// <summary>
        /// Choosing a click type also resets the count: No Click gives "0" and disables the count
        /// input and the button select, any other type gives "1", replacing whatever count was
        /// typed.
        /// </summary>
        private void updateClick(ChangeEventArgs args)
        {
            Click = (string)args.Value!;

            if (Click == "No Click")
            {
                NoClick = true;
                ClickCount = "0";
            } else {
                NoClick = false;
                ClickCount = "1";   
            }

            StateHasChanged();
        }

        /// <summary>
        /// Stores the raw text from the variable input without validation.
        /// </summary>
        private void ClickCountChanged(object newValue)
        {
            ClickCount = (string)newValue;
        }

        /// <summary>
        /// Stores the raw text from the variable input without validation.
        /// </summary>
        private void TimeoutChanged(object newValue)
        {
            TimeOut = (string)newValue;
        }

        /// <summary>
        /// Keeps the text only if it parses as a non-negative int: "15" stays "15", while "-3",
        /// "abc" or an empty value become "0". Anything that is not a plain number, a variable name
        /// included, is replaced by "0".
        /// </summary>
        private void IntervalChanged(object newValue)
        {
            Interval = (!string.IsNullOrWhiteSpace((string)newValue) && int.TryParse((string)newValue, out int valor) && valor >= 0) ? (string)newValue : "0";
        }

        /// <summary>
        /// Stores the movement option and sets MoveToImage false only for No move; Accept derives
        /// its own flag from MovementDelay.
        /// </summary>
        private void UpdateMoveToImage(ChangeEventArgs args)
        {
            MovementDelay = (string)args.Value!;

            if (MovementDelay == "No move")
                MoveToImage = false;
            else
                MoveToImage = true;
        }

        /// <summary>
        /// Rewrites _images.json under the configured images path: the file is read and parsed, its
        /// Images property replaced by the serialized global image list, and the other top-level
        /// properties kept. The file must already exist and hold a JSON object, or ReadAllText or
        /// Parse throws.
        /// </summary>
        private void SaveImagesInJson()
        {
            string rootPath = Globals.Config.ImagesPath;
            string jsonString = File.ReadAllText(rootPath + "\\" + "_images.json");
            JObject jsonData = JObject.Parse(jsonString);

            jsonData["Images"] = JToken.FromObject(DataIde.DataManagementInstance.Images);


            UpdateJson(rootPath + "\\_images.json", jsonData);
        }

        /// <summary>
        /// File.CreateText creates or truncates the file, so the token replaces the whole previous
        /// content; disposing the writers flushes the indented output.
        /// </summary>
        private void UpdateJson(string jsonPath, JToken data)
        {
            using (StreamWriter writer = File.CreateText(jsonPath))
            {
                using (JsonTextWriter jsonWriter = new JsonTextWriter(writer))
                {
                    jsonWriter.Formatting = Newtonsoft.Json.Formatting.Indented; // Formatear el JSON en modo legible

                    data.WriteTo(jsonWriter);
                }
            }
        }

        /// <summary>
        /// Toggles the add panel and its caption and, when some global image is not linked, makes
        /// the first such image the add candidate so the select and preview start on a real choice.
        /// </summary>
        private void ViewImages()
        {
            ViewImagesPanel = !ViewImagesPanel;

            if (TextBtnUpload.Equals("Cargar imagen"))
            {
                TextBtnUpload = "Cerrar carga";
            }
            else
            {
                TextBtnUpload = "Cargar imagen";
            }

            if (DataIde.DataManagementInstance.Images.Where(e => !Images.Keys.Contains(e)).Count() > 0)
            {
                var img = DataIde.DataManagementInstance.Images.Where(e => !Images.Keys.Contains(e)).First();
                ImageToAdd = img;
            }
        }

        /// <summary>
        /// Matches the chosen option by name, which is the option's value; with duplicate names the
        /// first image in the global list wins, and an unmatched value leaves ImageToAdd unchanged.
        /// </summary>
        private void updateImageToAdd(ChangeEventArgs args)
        {
            foreach (var item in DataIde.DataManagementInstance.Images)
            {
                if (item.Name.Equals(args.Value))
                {
                    ImageToAdd = item;
                    break;
                }
            }

            InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Links ImageToAdd. An entry already present, such as one marked for deletion, is reset to
        /// noAction instead of added, which also keeps Dictionary.Add from throwing on an existing
        /// key.
        /// </summary>
        private void AddVariable()
        {
            if (Images.ContainsKey(ImageToAdd))
            {
                Images[ImageToAdd] = ImageStatus.noAction; // Recupero de imagen eliminada
            }
            else
            {
                Images.Add(ImageToAdd, ImageStatus.noAction);
            }

            // The candidate advances to the first image still available; if none remains it stays
            // on the image just added and the add panel is no longer rendered.
            if (DataIde.DataManagementInstance.Images.Where(e => !Images.Keys.Contains(e)).Count() > 0)
            {
                var item = DataIde.DataManagementInstance.Images.Where(e => !Images.Keys.Contains(e)).First();
                ImageToAdd = item;
            }

            StateHasChanged();
        }

        /// <summary>
        /// Selects the first entry not marked for deletion, in recapture mode, or deselects when
        /// none remains.
        /// </summary>
        private void UpdateSelectionAfterDelete()
        {
            var nonDeletedImages = Images.Where(e => e.Value != ImageStatus.delete).ToList();

            if (nonDeletedImages.Count > 0)
            {
                SelectImage = nonDeletedImages.First().Key;
                SelectStatus = nonDeletedImages.First().Value;
                captureButtonTitle = "Recapture image";
                isRecapture = true;
            }
            else
            {
                DeselectImage();
            }
        }

        /// <summary>
        /// Clears the selection to a blank instance and returns the capture button to capture mode;
        /// SelectStatus is left unchanged.
        /// </summary>
        private void DeselectImage()
        {
            SelectImage = new ScreenCaptureParameters();
            captureButtonTitle = "Capture image";
            isRecapture = false;
        }

        /// <summary>
        /// Runs the capture dialog modally, handing it the names of all global images, the selected
        /// image and the recapture flag. The first open WinForms form is minimized while the dialog
        /// runs and restored to its previous state afterwards.
        /// </summary>
        private void TakeScreenShot(object? state)
        {
            Process proc = Process.GetCurrentProcess();
            FormCollection forms = Application.OpenForms;

            FormWindowState prev = FormWindowState.Normal;
            // Minimize the first form in the collection for take the screenshot
            if (forms is not null && forms[0] is not null)
            {
                prev = forms[0].WindowState;
                forms[0].WindowState = FormWindowState.Minimized;
            }

            var imageCaptureForm = new AuxForms.ImageCaptureForm(null, DataIde.DataManagementInstance.Images.Select(i => i.Name).ToList(), SelectImage, isRecapture); // Creación de una instancia del formulario 2
            imageCaptureForm.ShowDialog(); // Mostrar el segundo formulario

            // A null result means nothing was captured. In recapture mode nothing is added here; a
            // new capture gets a folder name from a new FolderStructure and is appended to both
            // the editor's list and the global list, where it stays even if the dialog is later
            // cancelled.
            if (imageCaptureForm.ScreenCaptureParameters != null)
            {
                if (!isRecapture)
                {
                    ScreenCaptureParameters auxCaptureParamFolder = imageCaptureForm.ScreenCaptureParameters;
                    auxCaptureParamFolder.Folder = new FolderStructure().Name;

                    Images.Add(imageCaptureForm.ScreenCaptureParameters, ImageStatus.noAction);              
                    DataIde.DataManagementInstance.Images.Add(imageCaptureForm.ScreenCaptureParameters);
                }
            }
            imageCaptureForm.Dispose();
            // Restore the first form in the collection for if it was minimized
            if (forms is not null && forms[0] is not null)
            {
                forms[0].WindowState = prev;
            }

            // This runs from a posted callback rather than a Blazor event, so the re-render and
            // the explorer reload are requested through InvokeAsync.
            InvokeAsync(StateHasChanged);
            InvokeAsync(DataIde.ReloadManagement.ReloadImageExplorer);
        }

        /// <summary>
        /// Builds the editor by hand in this order: style, column headers, image list with preview,
        /// capture and add controls, advanced options, image dimensions, anchor dimensions. Each
        /// helper consumes a fixed range of sequence numbers starting at the one it is given, and
        /// the literals here skip past those ranges, so resizing a helper means shifting the later
        /// numbers; Blazor's diff relies on them staying stable between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, EditorStyle);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", CssClassMapper.ComposeCCM("modal-container"));
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "brk-images-editor-container");
            builder.AddMarkupContent(5, "<div class=\"whitespace\"></div>\n");

            // Column headers
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "brk-images-editor-flex-columns-container");
            // AddHeaderIcon uses 8 to 14, which is why the next number is 15; AddHeaderLabel
            // likewise takes seven numbers.
            AddHeaderIcon(builder, 8, "image");
            builder.AddMarkupContent(15, "\n");
            AddHeaderLabel(builder, 16, "Images_Images");
            // The image and anchor headers appear only for an anchored selection whose anchor is
            // not marked for deletion, the same test that shows the anchor preview and dimensions.
            if (SelectImage.Anchor && SelectStatus != ImageStatus.deleteAnchor)
            {
                AddHeaderIcon(builder, 23, "image");
                builder.AddMarkupContent(30, "\n");
                AddHeaderLabel(builder, 31, "Images_Image");
                AddHeaderIcon(builder, 38, "anchor");
                builder.AddMarkupContent(45, "\n");
                AddHeaderLabel(builder, 46, "Images_Anchor");
            }
            builder.CloseElement();
            builder.AddMarkupContent(53, "\n<div class=\"whitespace\"></div>\n");

            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "brk-images-editor-flex-columns-container");
            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "brk-three-columns");

            // Image list
            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "brk-image-list-column");
            // Clicking the empty part of the list deselects; each row stops propagation of its own
            // click so selecting a row does not deselect it straight away.
            builder.AddAttribute(60, "onclick", EventCallback.Factory.Create(this, () => DeselectImage()));
            // Placeholder row when no visible entries remain: its input is enabled if
            // delete-marked entries still exist and disabled when the list is empty.
            if (Images.Where(i => i.Value != ImageStatus.delete).Count() == 0)
            {
                builder.OpenElement(61, "div");
                builder.AddAttribute(62, "class", "list-element");
                builder.OpenElement(63, "div");
                builder.AddAttribute(64, "class", "logo-svg");
                AddSvg(builder, 65, "1.0em", "image");
                builder.CloseElement();
                if (Images.Count() > 0)
                {
                    builder.AddMarkupContent(70, "<input class=\"brk-images-editor-input-name\" type=\"text\" value>");
                }
                else
                {
                    builder.AddMarkupContent(71, "<input class=\"brk-images-editor-input-name\" type=\"text\" disabled style=\"background-color:transparent;\" value>");
                }
                builder.CloseElement();
            }
            foreach (var imageStatusPair in Images.Where(i => i.Value != ImageStatus.delete))
            {
                builder.OpenElement(72, "div");
                // Highlighting uses reference equality with SelectImage, so the blank instance
                // from DeselectImage never matches a row.
                builder.AddAttribute(73, "class", "list-element " + (ReferenceEquals(imageStatusPair.Key, SelectImage) ? "selected" : ""));
                builder.AddAttribute(74, "onclick", EventCallback.Factory.Create(this, () => ChangeSelectImage(imageStatusPair.Key, imageStatusPair.Value)));
                builder.AddEventStopPropagationAttribute(75, "onclick", true);
                builder.OpenElement(76, "div");
                builder.AddAttribute(77, "class", "logo-svg");
                AddSvg(builder, 78, "1.0em", "image");
                builder.CloseElement();
                builder.AddMarkupContent(83, "\n");
                builder.OpenElement(84, "input");
                builder.AddAttribute(85, "class", "brk-images-editor-input-name");
                builder.AddAttribute(86, "type", "text");
                builder.AddAttribute(87, "value", imageStatusPair.Key.Name);
                // Renames commit on the change event, when the input loses focus or Enter is
                // pressed, not on each keystroke.
                builder.AddAttribute(88, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => FileNameChanged(args, imageStatusPair.Key)));
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            // Preview of the selected image
            if (SelectImage.ImageBase64 != null && SelectStatus != ImageStatus.delete)
            {
                // && binds tighter than ||, so this reads as not anchored, or anchored with the
                // anchor marked for deletion; both show the image alone.
                if (!SelectImage.Anchor || SelectImage.Anchor && SelectStatus == ImageStatus.deleteAnchor)
                {
                    builder.OpenElement(89, "div");
                    builder.AddAttribute(90, "class", "brk-image-column");
                    builder.OpenElement(91, "div");
                    builder.AddAttribute(92, "class", "brk-images-editor-flex-three-columns");
                    builder.OpenElement(93, "div");
                    builder.AddAttribute(94, "class", "thumbnail_div");
                    AddZoomImage(builder, 95, SelectImage.ThumbnailBase64, SelectImage.ImageBase64);
                    builder.CloseElement();
                    builder.AddMarkupContent(106, "\n");
                    builder.OpenElement(107, "div");
                    builder.AddAttribute(108, "class", "brk-images-editor-edit-btn-add-remove-anchor");
                    // The add-anchor button appears only for an image that has anchor data but is
                    // not currently using it.
                    if (!SelectImage.Anchor && SelectImage.AnchorBase64 != null)
                    {
                        AddImageButton(builder, 109, "brk-images-editor-btn-image", () => ChangeAnchorStatus(SelectImage), "add-anchor");
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(117, "\n");
                    builder.OpenElement(118, "div");
                    // Both branches render the same trash button and differ only in their sequence
                    // range, 119 to 128 or 129 to 138.
                    if (!SelectImage.Anchor && SelectImage.AnchorBase64 != null)
                    {
                        AddTrashButton(builder, 119);
                    }
                    else
                    {
                        AddTrashButton(builder, 129);
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else if (SelectImage.Anchor && SelectStatus != ImageStatus.deleteAnchor)
                {
                    // Anchored selection: the image with a toggle to stop using the anchor, the
                    // trash button, and the anchor thumbnail with a button that marks the anchor
                    // for deletion.
                    builder.OpenElement(139, "div");
                    builder.AddAttribute(140, "class", "brk-image-column");
                    builder.OpenElement(141, "div");
                    builder.AddAttribute(142, "class", "brk-images-editor-flex-three-columns");
                    builder.OpenElement(143, "div");
                    builder.AddAttribute(144, "class", "thumbnail_div");
                    AddZoomImage(builder, 145, SelectImage.ThumbnailBase64, SelectImage.ImageBase64);
                    builder.CloseElement();
                    if (!SelectImage.Anchor && SelectImage.AnchorBase64 != null)
                    {
                        builder.OpenElement(156, "div");
                        builder.AddAttribute(157, "class", "brk-images-editor-edit-btn-add-remove-anchor");
                        AddImageButton(builder, 158, "brk-images-editor-btn-image", () => ChangeAnchorStatus(SelectImage), "add-anchor");
                        builder.CloseElement();
                    }
                    else if (SelectImage.Anchor)
                    {
                        builder.OpenElement(166, "div");
                        builder.AddAttribute(167, "class", "brk-images-editor-edit-btn-add-remove-anchor");
                        AddImageButton(builder, 168, "brk-images-editor-btn-image", () => ChangeAnchorStatus(SelectImage), "broken-anchor");
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.AddMarkupContent(176, "\n");
                    builder.OpenElement(177, "div");
                    AddTrashButton(builder, 178);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.AddMarkupContent(188, "\n");

                    builder.OpenElement(189, "div");
                    builder.AddAttribute(190, "class", "brk-image-column");
                    builder.OpenElement(191, "div");
                    builder.AddAttribute(192, "class", "thumbnail_div brk-images-editor-thumbnail-margin");
                    AddZoomImage(builder, 193, SelectImage.AnchorThumbnailBase64, SelectImage.AnchorBase64);
                    builder.CloseElement();
                    builder.AddMarkupContent(204, "\n");
                    builder.OpenElement(205, "div");
                    builder.OpenElement(206, "div");
                    builder.AddAttribute(207, "class", "brk-images-editor-edit-btn-delete-anchor");
                    AddImageButton(builder, 208, "brk-images-editor-btn-image", () => DeleteAnchor(SelectImage), "delete-anchor");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            else
            {
                // Without image data, or with the selection marked for deletion, an icon
                // placeholder takes the preview's place.
                builder.OpenElement(216, "div");
                builder.OpenElement(217, "div");
                builder.AddAttribute(218, "class", "brk-image-column");
                builder.OpenElement(219, "div");
                builder.AddAttribute(220, "class", "thumbnail_div");
                builder.OpenElement(221, "a");
                builder.AddAttribute(222, "class", "zoom");
                AddSvg(builder, 223, "1.5em", "image");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(228, "\n");

            // Capture and upload of images
            builder.OpenElement(229, "div");
            builder.AddAttribute(230, "class", "brk-three-columns");
            builder.OpenElement(231, "div");
            builder.AddAttribute(232, "class", "brk-column");
            builder.OpenElement(233, "button");
            // The caption is captureButtonTitle, so the same button captures a new image or
            // recaptures the selected one.
            builder.AddAttribute(234, "onclick", EventCallback.Factory.Create(this, ScreenShot));
            builder.AddAttribute(235, "class", "brk-images-editor-button-light-gradient brk-images-editor-capture-btn");
            builder.AddContent(236, Translator.Localization.Translate(captureButtonTitle));
            builder.CloseElement();
            // The add-panel toggle and the panel itself render only while some global image is not
            // yet linked.
            if (AvailableImages().Count() > 0)
            {
                builder.OpenElement(237, "button");
                builder.AddAttribute(238, "onclick", EventCallback.Factory.Create(this, ViewImages));
                builder.AddAttribute(239, "class", "brk-images-editor-button-light-gradient brk-images-editor-capture-text");
                builder.AddContent(240, TextBtnUpload);
                builder.CloseElement();
            }
            builder.CloseElement();
            if (AvailableImages().Count() > 0 && ViewImagesPanel)
            {
                builder.OpenElement(241, "div");
                builder.AddAttribute(242, "class", "brk-column");
                builder.OpenElement(243, "select");
                builder.AddAttribute(244, "id", "dropdown");
                builder.AddAttribute(245, "class", "brk-dropdown2");
                builder.AddAttribute(246, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, updateImageToAdd));
                if (DataIde.DataManagementInstance.Images.Count() > 0)
                {
                    foreach (var image in AvailableImages())
                    {
                        // The candidate is marked selected so the dropdown opens on ImageToAdd.
                        if (image.Equals(ImageToAdd))
                        {
                            builder.OpenElement(247, "option");
                            builder.AddAttribute(248, "value", image.Name);
                            builder.AddAttribute(249, "selected", "selected");
                            builder.AddContent(250, image.Name);
                            builder.CloseElement();
                        }
                        else
                        {
                            builder.OpenElement(251, "option");
                            builder.AddAttribute(252, "value", image.Name);
                            builder.AddContent(253, image.Name);
                            builder.CloseElement();
                        }
                    }
                }
                builder.CloseElement();
                builder.AddMarkupContent(254, "\n");
                builder.OpenElement(255, "button");
                builder.AddAttribute(256, "onclick", EventCallback.Factory.Create(this, AddVariable));
                builder.AddAttribute(257, "class", "brk-images-editor-button-light-gradient brk-images-editor-capture-btn");
                // Disabled only when there is no candidate.
                builder.AddAttribute(258, "disabled", ImageToAdd == null);
                builder.AddContent(259, Translator.Localization.Translate("Images_Add", TranslationPackage));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(260, "\n");
                builder.OpenElement(261, "div");
                builder.AddAttribute(262, "class", "brk-column");
                if (ImageToAdd != null && AvailableImages().Count() > 0)
                {
                    builder.OpenElement(263, "div");
                    builder.AddAttribute(264, "class", "thumbnail_div brk-images-editor-thumbnail-margin");
                    AddZoomImage(builder, 265, ImageToAdd.ThumbnailBase64, ImageToAdd.ImageBase64);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(276, "\n");

            // Advanced options
            AddCaretHeader(builder, 277, ChangeOptionsCaret, _svgOptionsCaretIconParams, "Images_AdvancedOptions");
            builder.AddMarkupContent(288, "\n");
            builder.OpenElement(289, "div");
            // Advanced options render only while their caret points down.
            if (_svgOptionsCaretIconParams.SvgKey == SvgType.Fill.CaretDown)
            {
                builder.OpenElement(290, "div");
                builder.AddAttribute(291, "class", "brk-four-columns");
                AddOptionLabel(builder, 292, "clickType", "Images_ClickType");
                builder.AddMarkupContent(297, "\n");
                builder.OpenElement(298, "div");
                builder.AddAttribute(299, "class", "brk-column");
                builder.OpenElement(300, "select");
                builder.AddAttribute(301, "id", "clickType");
                builder.AddAttribute(302, "class", "brk-dropdown");
                builder.AddAttribute(303, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => updateClick(args)));
                builder.AddAttribute(304, "value", Click);
                AddOptions(builder, 305, DropDownTypeOfClick);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(308, "\n");
                builder.OpenElement(309, "div");
                builder.AddAttribute(310, "class", "brk-column");
                builder.OpenElement(311, "span");
                builder.AddContent(312, Translator.Localization.Translate("Images_ClickCount", TranslationPackage));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(313, "\n");
                builder.OpenElement(314, "div");
                builder.AddAttribute(315, "class", "brk-column brk-image-variable-input");
                // The count input is enabled only for a click type other than No Click.
                AddVariableInput(builder, 316, ClickCountChanged, ClickCount, !NoClick);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(323, "\n");

                builder.OpenElement(324, "div");
                builder.AddAttribute(325, "class", "brk-four-columns");
                AddOptionLabel(builder, 326, "button", "Images_Button");
                builder.AddMarkupContent(331, "\n");
                builder.OpenElement(332, "div");
                builder.AddAttribute(333, "class", "brk-column");
                builder.OpenElement(334, "select");
                builder.AddAttribute(335, "id", "button");
                builder.AddAttribute(336, "class", "brk-dropdown");
                builder.AddAttribute(337, "disabled", NoClick);
                builder.AddAttribute(338, "value", BindConverter.FormatValue(Button, null));
                // Two-way binding: a change assigns the chosen option string straight to the
                // static Button.
                builder.AddAttribute(339, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Button = value, Button, null));
                builder.SetUpdatesAttributeName("value");
                AddOptions(builder, 340, DropDownButton);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(343, "\n");
                builder.OpenElement(344, "div");
                builder.AddAttribute(345, "class", "brk-column");
                builder.OpenElement(346, "label");
                builder.AddAttribute(347, "class", "brk-label");
                builder.AddAttribute(348, "style", " text-align: right;");
                builder.AddAttribute(349, "for", "clickType");
                builder.AddContent(350, Translator.Localization.Translate("Images_Interval", TranslationPackage));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(351, "\n");
                builder.OpenElement(352, "div");
                builder.AddAttribute(353, "class", "brk-column brk-image-variable-input");
                // Interval and timeout inputs are always enabled; only the interval text is
                // checked, in IntervalChanged.
                AddVariableInput(builder, 354, IntervalChanged, Interval, true);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(361, "\n");

                builder.OpenElement(362, "div");
                builder.AddAttribute(363, "class", "brk-four-columns");
                AddOptionLabel(builder, 364, "moveToIm", "Images_MovementStyle");
                builder.AddMarkupContent(369, "\n");
                builder.OpenElement(370, "div");
                builder.AddAttribute(371, "class", "brk-column");
                builder.OpenElement(372, "select");
                builder.AddAttribute(373, "id", "moveToIm");
                builder.AddAttribute(374, "class", "brk-dropdown");
                builder.AddAttribute(375, "value", MovementDelay);
                builder.AddAttribute(376, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, UpdateMoveToImage));
                AddOptions(builder, 377, DropDownMovement);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(380, "\n");

                builder.OpenElement(381, "div");
                builder.AddAttribute(382, "class", "brk-four-columns");
                builder.OpenElement(383, "div");
                builder.AddAttribute(384, "class", "brk-column");
                builder.OpenElement(385, "label");
                builder.AddAttribute(386, "class", "brk-label");
                builder.AddAttribute(387, "for", "timeout");
                builder.AddContent(388, Translator.Localization.Translate("Images_Timeout", TranslationPackage));
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(389, "\n");
                builder.OpenElement(390, "div");
                builder.AddAttribute(391, "class", "brk-column brk-image-variable-input");
                AddVariableInput(builder, 392, TimeoutChanged, TimeOut, true);
                builder.CloseElement();
                builder.CloseElement();
            }
            // The dimensions caret is shown only when an image with data is selected, and it sits
            // inside the options container closed just below.
            if (SelectImage.ImageBase64 != null)
            {
                AddCaretHeader(builder, 399, ChangeImageCaret, _svgCaretIconParams, "Images_ImageDimensions");
            }
            builder.CloseElement();

            // Image dimensions
            if (_svgCaretIconParams.SvgKey == SvgType.Fill.CaretDown)
            {
                builder.OpenElement(410, "div");
                builder.AddAttribute(411, "class", "brk-editor-cols");
                AddDimensionLabel(builder, 412, "textbox1", "Images_Width");
                builder.AddMarkupContent(416, "\n");
                AddReadOnlyBox(builder, 417, "textbox1", SelectImage.Width);
                builder.AddMarkupContent(424, "\n");
                AddDimensionLabel(builder, 425, "textbox2", "Images_Height");
                builder.AddMarkupContent(429, "\n");
                AddReadOnlyBox(builder, 430, "textbox2", SelectImage.Height);
                builder.AddMarkupContent(437, "\n");
                AddDimensionLabel(builder, 438, "textbox3", "Images_TopArea");
                builder.AddMarkupContent(442, "\n");
                // The area boxes write straight into the selected image object through a binder,
                // so the edits apply to the shared image at once and Cancel does not undo them.
                AddEditableBox(builder, 443, "textbox3", SelectImage.AreaTop, value => SelectImage.AreaTop = value);
                builder.AddMarkupContent(450, "\n");
                AddDimensionLabel(builder, 451, "textbox4", "Images_BottomArea");
                builder.AddMarkupContent(455, "\n");
                AddEditableBox(builder, 456, "textbox4", SelectImage.AreaBottom, value => SelectImage.AreaBottom = value);
                builder.CloseElement();
                builder.AddMarkupContent(463, "\n");

                builder.OpenElement(464, "div");
                builder.AddAttribute(465, "class", "brk-editor-cols");
                AddDimensionLabel(builder, 466, "textbox5", "Images_HorizontalPosition");
                builder.AddMarkupContent(470, "\n");
                AddReadOnlyBox(builder, 471, "textbox5", SelectImage.PositionX);
                builder.AddMarkupContent(478, "\n");
                AddDimensionLabel(builder, 479, "textbox6", "Images_VerticalPosition");
                builder.AddMarkupContent(483, "\n");
                AddReadOnlyBox(builder, 484, "textbox6", SelectImage.PositionY);
                builder.AddMarkupContent(491, "\n");
                AddDimensionLabel(builder, 492, "textbox7", "Images_LeftArea");
                builder.AddMarkupContent(496, "\n");
                AddEditableBox(builder, 497, "textbox7", SelectImage.AreaLeft, value => SelectImage.AreaLeft = value);
                builder.AddMarkupContent(504, "\n");
                AddDimensionLabel(builder, 505, "textbox8", "Images_RightArea");
                builder.AddMarkupContent(509, "\n");
                AddEditableBox(builder, 510, "textbox8", SelectImage.AreaRight, value => SelectImage.AreaRight = value);
                builder.CloseElement();
            }

            // Anchor dimensions
            if (SelectImage.Anchor && SelectStatus != ImageStatus.deleteAnchor)
            {
                AddCaretHeader(builder, 517, ChangeAnchorCaret, _svgAnchorCaretIconParams, "Images_AnchorDimensions");
                if (_svgAnchorCaretIconParams.SvgKey == SvgType.Fill.CaretDown)
                {
                    builder.OpenElement(528, "div");
                    builder.AddAttribute(529, "class", "brk-editor-cols");
                    AddDimensionLabel(builder, 530, "textbox1", "Images_Width");
                    builder.AddMarkupContent(534, "\n");
                    AddReadOnlyBox(builder, 535, "textbox1", SelectImage.AnchorWidth);
                    builder.AddMarkupContent(542, "\n");
                    AddDimensionLabel(builder, 543, "textbox2", "Images_Height");
                    builder.AddMarkupContent(547, "\n");
                    AddReadOnlyBox(builder, 548, "textbox2", SelectImage.AnchorHeight);
                    builder.AddMarkupContent(555, "\n");
                    AddDimensionLabel(builder, 556, "textbox5", "Images_HorizontalPosition");
                    builder.AddMarkupContent(560, "\n");
                    AddReadOnlyBox(builder, 561, "textbox5", SelectImage.AnchorPositionX);
                    builder.AddMarkupContent(568, "\n");
                    AddDimensionLabel(builder, 569, "textbox6", "Images_VerticalPosition");
                    builder.AddMarkupContent(573, "\n");
                    AddReadOnlyBox(builder, 574, "textbox6", SelectImage.AnchorPositionY);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Global images not yet linked. The query is lazy, so each call re-evaluates it against
        /// the dictionary's current keys.
        /// </summary>
        private IEnumerable<ScreenCaptureParameters> AvailableImages()
        {
            return DataIde.DataManagementInstance.Images.Where(e => !Images.Keys.Contains(e));
        }

        /// <summary>
        /// Names of the selected workflow's variables, offered by every variable input and
        /// recomputed at each render.
        /// </summary>
        private List<string> GetVariableNames()
        {
            return DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesFromWorkflow(DataIde.DataManagementInstance.Variables).Select(v => v.Name).ToList();
        }

        /// <summary>
        /// Uses sequence to sequence + 4.
        /// </summary>
        private void AddSvg(RenderTreeBuilder builder, int sequence, string size, string svgKey)
        {
            builder.OpenComponent<SvgComponent>(sequence);
            builder.AddComponentParameter(sequence + 1, "Height", size);
            builder.AddComponentParameter(sequence + 2, "Width", size);
            builder.AddComponentParameter(sequence + 3, "Fill", IconsColor);
            builder.AddComponentParameter(sequence + 4, "SvgKey", svgKey);
            builder.CloseComponent();
        }

        /// <summary>
        /// Uses sequence to sequence + 6, the icon taking the last five.
        /// </summary>
        private void AddHeaderIcon(RenderTreeBuilder builder, int sequence, string svgKey)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "brk-images-editor-flex-five-columns-header");
            AddSvg(builder, sequence + 2, "1.5em", svgKey);
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence to sequence + 6.
        /// </summary>
        private void AddHeaderLabel(RenderTreeBuilder builder, int sequence, string translationKey)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "brk-images-editor-flex-five-columns-header");
            builder.OpenElement(sequence + 2, "label");
            builder.AddAttribute(sequence + 3, "class", "brk-images-editor-label-align");
            builder.OpenElement(sequence + 4, "span");
            builder.AddAttribute(sequence + 5, "class", "brk-images-editor-text");
            builder.AddContent(sequence + 6, Translator.Localization.Translate(translationKey, TranslationPackage));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence to sequence + 10. Both images are PNG data URIs; the style shows the
        /// thumbnail normally and the full image only while the link is pressed.
        /// </summary>
        private void AddZoomImage(RenderTreeBuilder builder, int sequence, string thumbnailBase64, string imageBase64)
        {
            builder.OpenElement(sequence, "a");
            builder.AddAttribute(sequence + 1, "class", "zoom");
            builder.OpenElement(sequence + 2, "img");
            builder.AddAttribute(sequence + 3, "class", "thumb");
            builder.AddAttribute(sequence + 4, "src", "data:image/png;base64, " + thumbnailBase64);
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 5, "\n");
            builder.OpenElement(sequence + 6, "div");
            builder.AddAttribute(sequence + 7, "class", "brk-images-editor-zoom-area");
            builder.OpenElement(sequence + 8, "img");
            builder.AddAttribute(sequence + 9, "class", "full img_full");
            builder.AddAttribute(sequence + 10, "src", "data:image/png;base64, " + imageBase64);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence to sequence + 7, the icon starting at + 3. The action is wrapped in an
        /// EventCallback bound to this component, so a click re-renders it.
        /// </summary>
        private void AddImageButton(RenderTreeBuilder builder, int sequence, string cssClass, Action onClick, string svgKey)
        {
            builder.OpenElement(sequence, "button");
            builder.AddAttribute(sequence + 1, "class", cssClass);
            builder.AddAttribute(sequence + 2, "onclick", EventCallback.Factory.Create(this, onClick));
            AddSvg(builder, sequence + 3, "1.5em", svgKey);
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence to sequence + 9. The lambda reads SelectImage when clicked, not when
        /// rendered, and removes that image at once through RemoveImageFromActivity.
        /// </summary>
        private void AddTrashButton(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "brk-images-editor-edit-btn-trash");
            AddImageButton(builder, sequence + 2, "brk-images-editor-btn-image-remove", () => RemoveImageFromActivity(SelectImage), "trash");
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence to sequence + 10. The icon gets the shared SvgParams object whose SvgKey
        /// the toggle handlers flip.
        /// </summary>
        private void AddCaretHeader(RenderTreeBuilder builder, int sequence, Action onClick, SvgParams svgParams, string translationKey)
        {
            builder.OpenElement(sequence, "div");
            builder.OpenElement(sequence + 1, "button");
            builder.AddAttribute(sequence + 2, "onclick", EventCallback.Factory.Create(this, onClick));
            builder.AddAttribute(sequence + 3, "class", "brk-images-editor-caret");
            builder.OpenComponent<SvgComponent>(sequence + 4);
            builder.AddComponentParameter(sequence + 5, "Height", "2em");
            builder.AddComponentParameter(sequence + 6, "Width", "2em");
            builder.AddComponentParameter(sequence + 7, "SvgParams", svgParams);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 8, "\n");
            builder.OpenElement(sequence + 9, "label");
            builder.AddContent(sequence + 10, Translator.Localization.Translate(translationKey, TranslationPackage));
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence to sequence + 4.
        /// </summary>
        private void AddOptionLabel(RenderTreeBuilder builder, int sequence, string forId, string translationKey)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "brk-column");
            builder.OpenElement(sequence + 2, "label");
            builder.AddAttribute(sequence + 3, "for", forId);
            builder.AddContent(sequence + 4, Translator.Localization.Translate(translationKey, TranslationPackage));
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Each option reuses the same three sequence numbers, which Blazor accepts inside a loop;
        /// the selected option comes from the select's value attribute, not from the options.
        /// </summary>
        private void AddOptions(RenderTreeBuilder builder, int sequence, List<string> options)
        {
            foreach (var option in options)
            {
                builder.OpenElement(sequence, "option");
                builder.AddAttribute(sequence + 1, "value", option);
                builder.AddContent(sequence + 2, option.ToString());
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Uses sequence to sequence + 6. The component reports edits through valueChanged and is
        /// offered the workflow's variable names.
        /// </summary>
        private void AddVariableInput(RenderTreeBuilder builder, int sequence, Action<object> valueChanged, string value, bool enabled)
        {
            builder.OpenComponent<VariableStringInputComponent>(sequence);
            builder.AddComponentParameter(sequence + 1, "Id", (Guid?)Guid.Empty);
            builder.AddComponentParameter(sequence + 2, "Placeholder", "Parameter value");
            builder.AddComponentParameter(sequence + 3, "ValueChanged", valueChanged);
            builder.AddComponentParameter(sequence + 4, "InputValue", value);
            builder.AddComponentParameter(sequence + 5, "Enabled", enabled);
            builder.AddComponentParameter(sequence + 6, "VariableOptions", GetVariableNames());
            builder.CloseComponent();
        }

        /// <summary>
        /// Uses sequence to sequence + 3.
        /// </summary>
        private void AddDimensionLabel(RenderTreeBuilder builder, int sequence, string forId, string translationKey)
        {
            builder.OpenElement(sequence, "div");
            builder.OpenElement(sequence + 1, "label");
            builder.AddAttribute(sequence + 2, "for", forId);
            builder.AddContent(sequence + 3, Translator.Localization.Translate(translationKey, TranslationPackage));
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence to sequence + 6; the valueless disabled attribute makes the box read-only.
        /// </summary>
        private void AddReadOnlyBox(RenderTreeBuilder builder, int sequence, string id, object value)
        {
            builder.OpenElement(sequence, "div");
            builder.OpenElement(sequence + 1, "input");
            builder.AddAttribute(sequence + 2, "id", id);
            builder.AddAttribute(sequence + 3, "class", "short_text_box");
            builder.AddAttribute(sequence + 4, "type", "text");
            builder.AddAttribute(sequence + 5, "disabled");
            builder.AddAttribute(sequence + 6, "value", value);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence to sequence + 6; the int is formatted and bound through BindConverter, so
        /// a change calls setValue with the parsed value.
        /// </summary>
        private void AddEditableBox(RenderTreeBuilder builder, int sequence, string id, int value, Action<int> setValue)
        {
            builder.OpenElement(sequence, "div");
            builder.OpenElement(sequence + 1, "input");
            builder.AddAttribute(sequence + 2, "id", id);
            builder.AddAttribute(sequence + 3, "class", "short_text_box");
            builder.AddAttribute(sequence + 4, "type", "text");
            builder.AddAttribute(sequence + 5, "value", BindConverter.FormatValue(value, null));
            builder.AddAttribute(sequence + 6, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value, null));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
