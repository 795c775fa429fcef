using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace POS.Tests
{
    /// <summary>
    /// Drives the program's forms in a test: starts them through Login, answers the modal dialogs
    /// they open and the message boxes they show (recorded in Messages, answered OK or Yes), and
    /// reaches their private members. Dispose closes every form left open.
    /// </summary>
    sealed class UI : IDisposable
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly List<string> Messages = new List<string>();
        readonly List<KeyValuePair<Type, Action<object>>> answers = new List<KeyValuePair<Type, Action<object>>>();
        readonly Timer timer = new Timer { Interval = 50 };

        public static readonly string Spool = Environment.GetEnvironmentVariable("POS_SPOOL");

        public UI()
        {
            Properties.Settings.Default.Rest = Environment.GetEnvironmentVariable("POS_REST") ?? "http://127.0.0.1:5080";
            timer.Tick += (s, e) => Answer();
            timer.Start();
        }

        /// <summary>
        /// The next time a form of type T shows, act on it (fill it in, click its button). T may
        /// also be a common dialog (SaveFileDialog, OpenFileDialog): see Choose.
        /// </summary>
        public UI When<T>(Action<T> act) where T : class
        {
            answers.Add(new KeyValuePair<Type, Action<object>>(typeof(T), f => act((T)f)));
            return this;
        }

        void Answer()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)f.GetType().GetField("msgbox_text", All).GetValue(f));
                    var buttons = (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", All).GetValue(f);
                    f.DialogResult = buttons == MessageBoxButtons.OK ? DialogResult.OK : DialogResult.Yes;
                    continue;
                }
                // Mono shows a common dialog in a form of its own, whose owner is the dialog.
                object shown = f.GetType().Name == "DialogForm" ? f.GetType().GetField("owner", All).GetValue(f) : f;
                int i = answers.FindIndex(a => a.Key.IsInstanceOfType(shown));
                if (i < 0) continue;
                var act = answers[i].Value;
                answers.RemoveAt(i);
                // Acted on after this tick: Mono fires no tick while one runs, so the dialogs that
                // the act opens would not be answered.
                f.BeginInvoke((Action)(() => { if (!f.IsDisposed) act(shown); }));
            }
        }

        /// <summary>
        /// Logs in through the Login form as the program does and returns the screen it opened.
        /// </summary>
        public Form Start(string user, string password)
        {
            var login = new Login();
            Get<TextBox>(login, "inputUsuario").Text = user;
            Get<TextBox>(login, "inputClave").Text = password;
            Call(login, "BtnIngresar_Click", null, EventArgs.Empty);
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f is Cotizador || f is Modulos);
        }

        /// <summary>
        /// Types a file name into a file dialog shown under Mono and presses its Open or Save button.
        /// </summary>
        public static void Choose(FileDialog dialog, string file)
        {
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(dialog)).Text = file;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", All).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }

        // Get and Call also reach the private members of a base form (DevolucionesProveedor : IngresoMercancias).
        public static T Get<T>(object o, string name)
        {
            var t = o.GetType();
            while (t.GetField(name, All) == null) t = t.BaseType;
            return (T)t.GetField(name, All).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            for (var t = o.GetType(); ; t = t.BaseType)
            {
                var m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(o, args);
            }
        }

        /// <summary>
        /// Runs a click or key handler and lets the forms it opened or closed settle.
        /// </summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
            Application.DoEvents();
        }

        /// <summary>
        /// The jobs printed to a printer of the spool, oldest first, as text.
        /// </summary>
        public static string[] Printed(string printer)
        {
            return Directory.GetFiles(Path.Combine(Spool, printer)).OrderBy(f => File.GetLastWriteTimeUtc(f)).ThenBy(f => f)
                .Select(f => System.Text.Encoding.GetEncoding("IBM865").GetString(File.ReadAllBytes(f))).ToArray();
        }

        public void Dispose()
        {
            timer.Stop();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }
    }
}
