using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Activation;
using App.Forms.Options;
using App.Resources;
using Downloader;
using Editor.Shell;
using GarbeNo.Merge.Preferences;
using Xunit;

namespace Tests
{
    public class ActivationTests
    {
        [Fact]
        public void SubmitToTheRegistrationServerFailsAndLeavesTheFormFailed()
        {
            // The address MainForm gives the form is a hidden string, and so are the request's
            // method and content type: the request can't be sent, whatever server there is.
            ActivationForm.SetServerUrl(StringTable3.GetString(664850582));
            ActivationForm.SetSeats(26);
            bool okEnabled = false;
            ActivationForm form = Show(delegate(ActivationForm shown) { okEnabled = Submit(shown); });
            Assert.True(okEnabled);
            Assert.Equal(ActivationResult.Failed, form.Result());
        }

        [Fact]
        public void EscapeClosesThePromptWithoutAResult()
        {
            // Esc presses the form's cancel button: the prompt closes and records nothing, so
            // MainForm leaves the product unregistered and asks again at the next start.
            ActivationForm form = Show(delegate(ActivationForm shown) { shown.CancelButton.PerformClick(); });
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
            Assert.Equal(ActivationResult.None, form.Result());
        }

        [Fact]
        public void FailedSubmitLeavesTheProductUnregisteredAndCancelStopsThePrompt()
        {
            // The registration MainForm runs two seconds after its first load, with the outcome
            // kept in the user preferences. Their file name is a hidden string, so the file is the
            // local data folder itself: the test points that folder at a file of its own.
            string folder = Path.Combine(Path.GetTempPath(), "activation-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            UserPreferences preferences = UserPreferences.Preferences;
            try
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(folder, "preferences"));
                preferences.Registered = false;
                preferences.NeverRegister = false;
                using (MainForm form = new MainForm(new string[0], null))
                {
                    MethodInfo updateRegistration = typeof(MainForm).GetMethod("UpdateRegistration", BindingFlags.NonPublic | BindingFlags.Instance);
                    Drive(delegate(ActivationForm shown) { Submit(shown); }, delegate { updateRegistration.Invoke(form, null); });
                    Assert.False(preferences.Registered);
                    Assert.False(preferences.NeverRegister);
                    Drive(delegate(ActivationForm shown) { Field<ActionButton>(shown, "closeButton").PerformClick(); }, delegate { updateRegistration.Invoke(form, null); });
                    Assert.False(preferences.Registered);
                    Assert.True(preferences.NeverRegister);
                }
                Assert.Contains("<NeverRegister>true</NeverRegister>", File.ReadAllText(Path.Combine(folder, "preferences")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
                preferences.Registered = false;
                preferences.NeverRegister = false;
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Shows the prompt, acts once it is up and answers the message boxes it shows (the entry
        /// list that can't load, the outcome) as a user would.
        /// </summary>
        private static ActivationForm Show(Action<ActivationForm> act)
        {
            ActivationForm form = null;
            Drive(act, delegate
            {
                using (form = new ActivationForm())
                {
                    form.ShowDialog();
                }
            });
            return form;
        }

        /// <summary>
        /// Runs the code that shows the prompt, acts on the prompt once it is up and answers the
        /// message boxes it shows (the entry list that can't load, the outcome) as a user would.
        /// </summary>
        private static void Drive(Action<ActivationForm> act, Action show)
        {
            bool acted = false;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    List<Form> open = new List<Form>();
                    foreach (Form each in Application.OpenForms)
                    {
                        open.Add(each);
                    }
                    foreach (Form each in open)
                    {
                        ActivationForm prompt = each as ActivationForm;
                        if (prompt == null && each.Modal)
                        {
                            each.Close();
                        }
                        else if (prompt != null && prompt.Visible && !acted)
                        {
                            acted = true;
                            act(prompt);
                        }
                    }
                };
                timer.Start();
                show();
            }
            Assert.True(acted);
        }

        /// <summary>
        /// Fills the prompt in the order of its rows and presses OK; answers whether OK was enabled.
        /// </summary>
        private static bool Submit(ActivationForm form)
        {
            Field<TextBox>(form, "userNameTextBox").Text = "A User";
            Field<TextBox>(form, "licenseKeyTextBox").Text = "KEY-1";
            // The entry list's resource name is hidden, so the test gives the one entry a user
            // would pick.
            ConstructorInfo entry = typeof(ResourceEntry).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(string), typeof(string) }, null);
            DefaultComboBox entries = Field<DefaultComboBox>(form, "entryComboBox");
            entries.Items.Add(entry.Invoke(new object[] { "key", "value" }));
            entries.SelectedIndex = 0;
            Field<TextBox>(form, "emailTextBox").Text = "user@example.org";
            ActionButton ok = Field<ActionButton>(form, "okButton");
            bool enabled = ok.Enabled;
            ok.PerformClick();
            return enabled;
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }
}
