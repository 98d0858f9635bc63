using GarbeNo.PDFMergician.Core;

namespace Editor.Shell
{
    public partial class MainForm
    {
        /// <summary>
        /// Brings the commands in line with the project and the view: undo and redo as the
        /// project's history allows, saving while there is a project, adding text boxes, check
        /// boxes and push buttons on the document view, and the edit commands unless fields are
        /// being edited (the home tab is disabled then; accept and discard are left to the
        /// editing commands).
        /// </summary>
        private void UpdateCommandStates()
        {
            Project current = GetProject();
            bool hasProject = current != null;
            bool editing = !homeTabItem.Enabled;
            bool onDocument = hasProject && activeView != null && activeView == designSurface;

            undoButton.Enabled = hasProject && ProjectCommands.CanUndo(current);
            redoButton.Enabled = hasProject && ProjectCommands.CanRedo(current);

            SaveProjectMenuButton.Enabled = hasProject;
            SaveAsProjectMenuButton.Enabled = hasProject;
            quickSaveButton.Enabled = hasProject;

            editFieldsButton.Enabled = fieldsEditButton.Enabled = hasProject && !editing;
            editFieldsExtendedButton.Enabled = fieldsEditExtendedButton.Enabled = hasProject && !editing;

            createTextBoxButton.Enabled = onDocument;
            createCheckBoxButton.Enabled = onDocument;
            createPushButtonButton.Enabled = onDocument;
        }
    }
}
