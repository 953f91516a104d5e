using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace rbsForm.Tests
{
    /// <summary>
    /// A shown rbsStartForm on a temporary database made from rbsData.sql. A timer answers each
    /// message box and weight prompt while it is shown, and runs a test's script on a form that
    /// the start form opens.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        public readonly rbsStartForm Start = new rbsStartForm();
        /// <summary>"caption: text" of each message box, in the order shown.</summary>
        public readonly List<string> Seen = new List<string>();
        /// <summary>The button pressed on a box with this caption; unnamed ones get Yes, or OK.</summary>
        public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
        /// <summary>What is typed into each weightForm, in turn.</summary>
        public readonly Queue<string> Weights = new Queue<string>();
        readonly string dbPath = Path.GetTempFileName();
        // Two timers: a script waits inside the runner's Tick while the answerer answers the
        // dialogs that it opens.
        readonly Timer answerer = new Timer { Interval = 20 };
        readonly Timer runner = new Timer { Interval = 20 };
        Action<Form> pending;
        Exception failure;

        public Harness()
        {
            Query(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rbsData.sql")));
            Start.sqlConnectionString = "Data Source=" + dbPath;
            answerer.Tick += Answer;
            runner.Tick += Run;
            answerer.Start();
            runner.Start();
            Start.Show();
        }

        /// <summary>Rows of a query as "a|b" lines, like the sqlite3 shell.</summary>
        public string Query(string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + dbPath))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                using (var reader = command.ExecuteReader())
                {
                    var rows = new List<string>();
                    while (reader.Read())
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i))));
                    return string.Join("\n", rows);
                }
            }
        }

        /// <summary>The location and tree fields filled in, with 3 sample branches by default.</summary>
        public void Fill(string crew = "AB", string samples = "3")
        {
            Get<TextBox>(Start, "distTB").Text = "12";
            Get<TextBox>(Start, "locTB").Text = "North";
            Get<TextBox>(Start, "crewTB").Text = crew;
            Start.smplBrnchTB.Text = samples;
            Get<ComboBox>(Start, "speciesCB").SelectedIndex = 5;
            Get<TextBox>(Start, "dbhTB").Text = "10";
            Get<TextBox>(Start, "heightTB").Text = "40";
            Get<TextBox>(Start, "ht2liveTB").Text = "20";
        }

        /// <summary>
        /// Presses a button of the start form and runs the script on the T that it opens. False
        /// when no T was opened.
        /// </summary>
        public bool Open<T>(string button, Action<T> script) where T : Form
        {
            bool opened = false;
            pending = form =>
            {
                if (!(form is T)) return;
                pending = null;
                opened = true;
                try { script((T)form); }
                catch (Exception e) { failure = failure ?? e; }
                if (form.Visible) form.Close();
            };
            Press(Start, button);
            pending = null;
            Rethrow();
            return opened;
        }

        public bool Branches(Action<Form1> script)
        {
            return Open("branchButton", script);
        }

        Form Top
        {
            get { return Application.OpenForms[Application.OpenForms.Count - 1]; }
        }

        void Run(object sender, EventArgs e)
        {
            if (pending != null)
                pending(Top);
        }

        void Answer(object sender, EventArgs e)
        {
            Form top = Top;
            try
            {
                // After a failure every dialog is closed unanswered, so the test ends.
                if (failure != null && top != Start)
                    top.Close();
                else if (top is weightForm)
                {
                    top.Controls.OfType<NumericTextBox>().Single().Text = Weights.Count > 0 ? Weights.Dequeue() : "";
                    Click(top, "OK");
                }
                else if (top.GetType().Name == "MessageBoxForm" && Buttons(top).Any())
                {
                    string answer;
                    if (!Answers.TryGetValue(top.Text, out answer))
                        answer = Buttons(top).Any(b => b.Text.Replace("&", "") == "Yes") ? "Yes" : "OK";
                    Seen.Add(top.Text + ": " + Get<string>(top, "msgbox_text"));
                    Click(top, answer);
                }
            }
            catch (Exception x)
            {
                failure = failure ?? x;
            }
        }

        static IEnumerable<Button> Buttons(Form form)
        {
            return form.Controls.OfType<Button>();
        }

        static void Click(Form form, string text)
        {
            Buttons(form).Single(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static void Set(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
        }

        public static void Press(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>A key typed into a box, through its KeyPress rule; true when the box drops it.</summary>
        public static bool Key(TextBox box, char key)
        {
            var e = new KeyPressEventArgs(key);
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { e });
            return e.Handled;
        }

        void Rethrow()
        {
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        public void Dispose()
        {
            answerer.Stop();
            runner.Stop();
            Start.Dispose();
            File.Delete(dbPath);
            Rethrow();
        }
    }

    /// <summary>A Random whose NextDouble returns the numbers given, in turn.</summary>
    public class Draws : Random
    {
        readonly Queue<double> numbers;

        public Draws(params double[] numbers)
        {
            this.numbers = new Queue<double>(numbers);
        }

        public override double NextDouble()
        {
            return numbers.Dequeue();
        }
    }
}
