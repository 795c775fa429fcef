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
        readonly List<KeyValuePair<Type, Action<Form>>> answers = new List<KeyValuePair<Type, Action<Form>>>();
        readonly Timer timer = new Timer { Interval = 50 };

        public static readonly string Spool = Environment.GetEnvironmentVariable("POS_SPOOL");

        public UI()
        {
            Properties.Settings.Default.Rest = Environment.GetEnvironmentVariable("POS_REST") ?? "http://127.0.0.1:5080";
            timer.Tick += (s, e) => Answer();
            timer.Start();
        }

        /// <summary>
        /// The next time a form of type T shows, act on it (fill it in, click its button).
        /// </summary>
        public UI When<T>(Action<T> act) where T : Form
        {
            answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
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
                int i = answers.FindIndex(a => a.Key.IsInstanceOfType(f));
                if (i < 0) continue;
                var act = answers[i].Value;
                answers.RemoveAt(i);
                act(f);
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

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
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
