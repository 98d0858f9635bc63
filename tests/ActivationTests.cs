using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Activation;
using App.Forms.Options;
using App.Resources;
using Downloader;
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

        /// <summary>
        /// Shows the prompt, acts once it is up and answers the message boxes it shows (the entry
        /// list that can't load, the outcome) as a user would.
        /// </summary>
        private static ActivationForm Show(Action<ActivationForm> act)
        {
            ActivationForm form = null;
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
                        if (each != form && each.Modal)
                        {
                            each.Close();
                        }
                    }
                    if (form != null && form.Visible && !acted)
                    {
                        acted = true;
                        act(form);
                    }
                };
                timer.Start();
                using (form = new ActivationForm())
                {
                    form.ShowDialog();
                }
            }
            Assert.True(acted);
            return form;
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
