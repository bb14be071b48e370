using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace SELDAZO.UserInfo
{
    internal partial class fProgress : Form, IProgressInfo
    {
        /// <summary>
        /// Resource texts replace the designer's fixed "Info:" and "Progress" strings every time
        /// the form is built.
        /// </summary>
        public fProgress()
        {
            InitializeComponent();
            labInfo.Text = Resource.labInfo;
            Text = Resource.CaptionProgress;
        }
        #region IProgressInfo Members

        void IProgressInfo.Next()
        {
            progNext();
        }

        /// <summary>
        /// Advances the bar by one and wraps to zero instead of reaching Maximum. With Maximum 100,
        /// Value 99 becomes 100 % 100 = 0, so the bar cycles through 0..99. The background
        /// animation loop calls this too.
        /// </summary>
        void progNext()
        {
            // A zero Maximum is replaced by 100, because the modulo below would otherwise divide
            // by zero.
            if (progress.Maximum.Equals(0))
            {
                progress.Maximum = 100;
            }
            progress.Value = (progress.Value + 1) % progress.Maximum;
            UpdateForm();
        }

        void IProgressInfo.SetMax(int max)
        {
            frmSetMax(max);
            UpdateForm();
        }
        void IProgressInfo.Step(int step)
        {
            frmStep(step);
            UpdateForm();
        }

        void IProgressInfo.SetValue(int value)
        {
            frmValue(value);
            UpdateForm();
        }

        void IProgressInfo.SetInfo(string info)
        {
            labText.Text = info;
            UpdateForm();
        }

        void IProgressInfo.SetCaption(string caption)
        {
            Text = caption;
            UpdateForm();
        }

        void IProgressInfo.SetLabel(string label)
        {
            labInfo.Text = label;
            UpdateForm();
        }

        void IProgressInfo.Reset()
        {
            labText.Text = Resource.InfoReady;
            UpdateForm();
        }

        void IProgressInfo.Reset(int max)
        {
            labText.Text = Resource.InfoReady;
            frmSetMax(max);
            UpdateForm();
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is still busy, so a
        /// second start needs a stop in between that has taken effect.
        /// </summary>
        void IProgressInfo.StartBackGroundRun(int interval)
        {
            backgroundWorker.RunWorkerAsync(interval);
        }

        /// <summary>
        /// CancelAsync only raises CancellationPending. The loop sees it after its current sleep,
        /// so one more tick can follow this call.
        /// </summary>
        void IProgressInfo.StopBackGroundRun()
        {
            backgroundWorker.CancelAsync();
        }
        #endregion

        /// <summary>
        /// Values above Maximum are clamped to it. All other values go to the bar unchanged.
        /// </summary>
        void frmValue(int value)
        {
            if (value > progress.Maximum)
            {
                progress.Value = progress.Maximum;
            }
            else
            {
                progress.Value = value;
            }
            UpdateForm();
        }

        /// <summary>
        /// Uses the same wrap rule as progNext with an arbitrary step. Maximum 100, Value 95 and
        /// step 10 give 105 % 100 = 5.
        /// </summary>
        void frmStep(int step)
        {
            if (progress.Maximum.Equals(0))
            {
                progress.Maximum = 100;
            }
            progress.Value = (progress.Value + step) % progress.Maximum;
            UpdateForm();
        }

        void frmSetMax(int max)
        {
            // Value is zeroed before Maximum changes, so the bar restarts from zero under the new
            // range instead of keeping its old position.
            progress.Value = 0;
            progress.Maximum = max;
            UpdateForm();
        }

        /// <summary>
        /// Repaints at once and pumps pending messages, so each change is on screen before the
        /// Invoke that requested it returns.
        /// </summary>
        void UpdateForm()
        {
            this.Refresh();
            Application.DoEvents();
        }

        private void fProgress_Load(object sender, EventArgs e)
        {
            this.BringToFront();
            UpdateForm();
        }

        /// <summary>
        /// Runs on a thread-pool thread and drives progNext until cancellation is requested.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int sleepvalue = 300;
            // The argument is the boxed int from StartBackGroundRun. TryParse writes 0 when
            // parsing fails, so the 300 ms default holds only when no argument was passed.
            if ( !object.Equals(e,null) && !object.Equals(e.Argument,null ) )
            {
                int.TryParse(e.Argument.ToString(), out sleepvalue);
            }
            while (!backgroundWorker.CancellationPending)
            {
                // Thread.Sleep throws for negative values other than -1 (Timeout.Infinite), so the
                // interval has to be zero or more.
                Thread.Sleep(sleepvalue);
                // Invoke failures, such as the form's handle being gone during close, are
                // discarded. The loop keeps running until cancellation is seen.
                try
                {
                    // The bar belongs to the form's thread, so each tick is marshalled there.
                    // Invoke blocks this thread until progNext has run.
                    this.Invoke(new MethodInvoker(progNext));
                }
                catch (Exception ex) { ex.ToString(); }
            }
        }

    }

    /// <summary>
    /// Static front end for a single progress window. The window lives on its own STA thread with
    /// its own message loop. Every member marshals to that thread with Control.Invoke, which blocks
    /// the caller until the change is applied. Members other than Show and Close do nothing while
    /// no window is visible.
    /// </summary>
    public class ProgressInfo
    {
        /// <summary>
        /// Shared state for the one window. tmpInfo is cleared on Close; tmpCaption is never
        /// cleared, so a caption given to one Show call is reused by later Show calls that pass none.
        /// </summary>
        private class Nested
        {
            static internal Form progressInfoForm = null;
            static internal IProgressInfo piInterface = null;
            static internal Thread piThread = null;
            static internal string tmpInfo = string.Empty;
            static internal string tmpCaption = string.Empty;
        }
        #region public properties

        /// <summary>
        /// Информационный текст о ходе процесса
        /// </summary>
        public static string Info
        {
            set
            {
                // Setters are no-ops until the form is visible, so values set before Show returns
                // are lost.
                if (IsFormShown)
                {
                    Nested.progressInfoForm.Invoke(new StringValueChangedEventHandler( (str) => { Nested.piInterface.SetInfo(str); }) ,new object[] { value });
                }
            }
        }
        /// <summary>
        /// Заголовок окна ProgressInfo
        /// </summary>
        public static string Caption
        {
            set
            {
                if (IsFormShown)
                {
                    Nested.progressInfoForm.Invoke(new StringValueChangedEventHandler((str) => { Nested.piInterface.SetCaption(str); }), new object[] { value });
                }
            }
        }
        /// <summary>
        /// Заголовок перед информационной строкой
        /// </summary>
        public static string Label
        {
            set
            {
                if (IsFormShown)
                {
                    Nested.progressInfoForm.Invoke(new StringValueChangedEventHandler((str) => { Nested.piInterface.SetLabel(str); }), new object[] { value });
                }
            }
        }
        /// <summary>
        /// Текущее значение счетчика
        /// </summary>
        public static int Value
        {
            set
            {
                if (IsFormShown)
                {
                    Nested.progressInfoForm.Invoke(new IntValueChangedEventHandler((val) => { Nested.piInterface.SetValue(val); }), new object[] { value });
                }
            }
        }
        /// <summary>
        /// Приращение счетчика на заданный шаг
        /// </summary>
        public static int Step
        {
            set
            {
                if (IsFormShown)
                {
                    Nested.progressInfoForm.Invoke(new IntValueChangedEventHandler((val) => { Nested.piInterface.Step(val); }), new object[] { value });
                }
            }
        }
        /// <summary>
        /// Максимальное значение счетчика
        /// </summary>
        public static int Maximum
        {
            set
            {
                if (IsFormShown)
                {
                    Nested.progressInfoForm.Invoke(new IntValueChangedEventHandler((val) => { Nested.piInterface.SetMax(val); }), new object[] { value });
                }
            }
        }
        #endregion public properties

        #region public functions
        /// <summary>
        /// вывод информации о процессе и текущем значении счетчика цикла
        /// </summary>
        /// <param name="info">Строка с информацией о процессе</param>
        /// <param name="value">Счетчик цикла</param>
        public static void SetInfo(string info, int value)
        {
            // Info is applied before Value, each in its own blocking Invoke.
            Info = info;
            Value = value;
        }
        /// <summary>
        /// установка генерального заголовка окна, и заголовка для строки перед информационным баром
        /// </summary>
        /// <param name="caption"></param>
        public static void SetCaptionAndLabel(string caption)
        {
            Caption = caption;
            // Label gets a trailing colon: "Copy" gives caption "Copy" and label "Copy:".
            Label = caption + ":";
        }
        /// <summary>
        /// установка заголовом для окна и строки перед информационным баром
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="label"></param>
        public static void SetCaptions(string caption, string label)
        {
            Caption = caption;
            Label = label;
        }
        /// <summary>
        /// Сброс состояний окна в начальное
        /// </summary>
        /// <param name="caption">заголовок окна</param>
        /// <param name="label">заголовок перед информационным баром</param>
        /// <param name="info">Информационный текст</param>
        /// <param name="value">Текущее состояние счетчика</param>
        /// <param name="max">Максимально возможное состояние счетчика</param>
        public static void Reset(string caption, string label, string info, int value, int max)
        {
            Caption = caption;
            Label = label;
            Info = info;
            Value = value;
            Maximum = max;
        }
        /// <summary>
        /// Сброс состояний окна в начальное
        /// Заголовки не изменяются
        /// </summary>
        /// <param name="info">Информационный текст</param>
        /// <param name="value">Текущее состояние счетчика</param>
        /// <param name="max">Максимально возможное состояние счетчика</param>
        public static void Reset(string info, int value, int max)
        {
            Info = info;
            Value = value;
            Maximum = max;
        }
        /// <summary>
        /// Сброс состояния счетчика, максимально возможного значения счетчика
        /// Информационный текст заменяется текстом готовности
        /// </summary>
        /// <param name="max">Максимально возможное состояние счетчика</param>
        public static void Reset(int max)
        {
            if (IsFormShown)
            {
                // fProgress.Reset(int) sets the ready text and the new maximum, with Value back at
                // 0. Captions stay as they are.
                Nested.progressInfoForm.Invoke(new IntValueChangedEventHandler((val) => { Nested.piInterface.Reset(val); }), new object[] { max });
            }
        }
        /// <summary>
        /// Сброс информационного текста в текст готовности.
        /// Счетчики не изменяются.
        /// </summary>
        public static void Reset()
        {
            if (IsFormShown)
            {
                Nested.progressInfoForm.Invoke(new MethodInvoker(Nested.piInterface.Reset));
            }
        }
        /// <summary>
        /// Перемещение по счетчику.
        /// Если счетчик достигает максимально возможного значения счетчика автоматически выставляется в ноль
        /// </summary>
        public static void Next()
        {
            if (IsFormShown)
            {
                // Wraps to zero at Maximum, as in fProgress.progNext.
                Nested.progressInfoForm.Invoke(new MethodInvoker(Nested.piInterface.Next));
            }
        }

        /// <summary>
        /// Запускает поток который анимирует счетчик
        /// </summary>
        /// <param name="interval">Задержка в милисекундах, между перемещениями счетчика</param>
        public static void StartBackGroundRun(int interval)
        {
            if (IsFormShown)
            {
                // The interval reaches the worker boxed as its argument. fProgress falls back to
                // 300 ms only when that argument is missing.
                Nested.progressInfoForm.Invoke(new StartBackGroundRunEventHandler((val) => { Nested.piInterface.StartBackGroundRun(val); }), new object[] { interval });
            }
        }
        /// <summary>
        /// Останавливает поток который анимирует счетчик
        /// </summary>
        public static void StopBackGroundRun()
        {
            if (IsFormShown)
            {
                // Only signals cancellation. The worker can still complete one more tick after
                // this returns.
                Nested.progressInfoForm.Invoke(new MethodInvoker(Nested.piInterface.StopBackGroundRun));
            }
        }
        #endregion public functions

        /// <summary>
        /// True only when both references are set and the form is visible and owned by its own
        /// thread, so that Invoke marshals to it. The form becomes visible once Application.Run
        /// has shown it on its own thread; on Mono it reads as visible before its handle is bound
        /// to that thread.
        /// </summary>
        static bool IsFormShown
        {
            get { return !object.Equals(Nested.piInterface, null) && !object.Equals(Nested.progressInfoForm, null) && Nested.progressInfoForm.Visible && Nested.progressInfoForm.InvokeRequired; }
        }

        public static void Show(string info)
        {
            Nested.tmpInfo = info;
            Show();
        }
        public static void Show(string caption, string info)
        {
            Nested.tmpInfo = info;
            Nested.tmpCaption = caption;
            Show();
        }
        /// <summary>
        /// Starts the window thread once. While a thread is recorded, further calls return at once
        /// and do not apply newly passed info or caption.
        /// </summary>
        public static void Show()
        {
            Type formType = typeof(fProgress);
            if (!object.Equals(Nested.piThread, null)) return;

            // The form is created on the new thread so that its handle and message loop belong to
            // that thread. Application.Run returns when the form closes, which ends the thread.
            Nested.piThread = new Thread(
                  new ThreadStart(() =>
                  {
                      //the CreateInstance(FormType) call must be in the
                      //invoked method from the thread start of the form
                      CreateInstance(formType);
                      Application.Run(Nested.progressInfoForm);
                  })
              );
            // Marked as background so an open progress window does not keep the process alive. STA
            // is required for Windows Forms controls.
            Nested.piThread.IsBackground = true;
            Nested.piThread.SetApartmentState(ApartmentState.STA);
            Nested.piThread.Start();
            // Polls every 10 ms while pumping the caller's own messages, so a calling UI thread
            // stays responsive. There is no timeout.
            while (!IsFormShown)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
            // A passed info text was applied when the window was built; only without one does
            // the window start with the ready text.
            if (String.IsNullOrEmpty(Nested.tmpInfo))
            {
                Reset();
            }
        }

        /// <summary>
        /// Stops the animation first, while the form still exists, because the worker Invokes on
        /// it.
        /// </summary>
        public static void Close()
        {
            StopBackGroundRun();
            if (Object.Equals(Nested.piThread, null)) return;
            if (Object.Equals(Nested.progressInfoForm, null)) return;
            try
            {
                // Closing the form ends Application.Run on the window thread. Failures are
                // swallowed so the references below are still cleared and Show can start a fresh
                // window.
                Nested.progressInfoForm.Invoke(new MethodInvoker(Nested.progressInfoForm.Close));
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            // piInterface keeps the old form, but IsFormShown turns false once progressInfoForm is
            // null, so later calls become no-ops.
            Nested.piThread = null;
            Nested.progressInfoForm = null;
            Nested.tmpInfo = string.Empty;
        }
        /// <summary>
        /// Uses reflection with NonPublic so non-public constructors are reachable too. This has to
        /// run on the window thread. The resulting object must be both a Form and an IProgressInfo.
        /// </summary>
        private static void CreateInstance(Type FormType)
        {
            //creates an instance of the derived form or throws exceptions
            object newForm = FormType.InvokeMember(null,
                                                                System.Reflection.BindingFlags.DeclaredOnly |
                                                                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic |
                                                                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.CreateInstance, null, null, null);
            Nested.progressInfoForm = newForm as Form;
            Nested.piInterface = newForm as IProgressInfo;

            if (Object.Equals(Nested.progressInfoForm, null))
                throw new Exception("ProgressInfo must inherit from System.Windows.Forms.Form");
            if (Object.Equals(Nested.piInterface, null))
                throw new Exception("ProgressInfo must implement interface IProgressInfo");

            // Only non-empty stored texts are applied. Empty ones leave the resource defaults set
            // by the constructor.
            if (!String.IsNullOrEmpty(Nested.tmpInfo))
            {
                Nested.piInterface.SetInfo(Nested.tmpInfo);
            }
            if (!String.IsNullOrEmpty(Nested.tmpCaption))
            {
                Nested.piInterface.SetCaption(Nested.tmpCaption);
            }
        }

        /// <summary>
        /// Control.Invoke takes a Delegate, and a lambda has no delegate type of its own, so these
        /// types give the lambdas above a concrete type.
        /// </summary>
        private delegate void StringValueChangedEventHandler(string value);
        private delegate void IntValueChangedEventHandler(int value);
        private delegate void StartBackGroundRunEventHandler(int value);
    }

    /// <summary>
    /// Static wrappers over the input, error, warning and yes/no dialogs. Each call is modal and
    /// returns the dialog's result.
    /// </summary>
    public class Messages
    {
        #region Диалоговое окно запроса информации
        #region InputBox
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="caption">
        /// Заголовок окна
        /// </param>
        /// <param name="text">
        /// Введеный текст, или текст по умолчанию
        /// </param>
        public static DialogResult InputBox(string caption, ref string text, char passwordchar)
        {
            // The label defaults to the caption plus a colon, e.g. "Name" becomes "Name:".
            return fInputBox.Show(caption, caption + ":", ref text, passwordchar);
        }
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="caption">
        /// Заголовок окна
        /// </param>
        /// <param name="label">
        /// Заголовок перед строкой ввода
        /// </param>
        /// <param name="text">
        /// Введеный текст, или текст по умолчанию
        /// </param>
        /// <param name="passwordchar">
        /// Символ подставляемый вместо вводимых символов
        /// </param>
        public static DialogResult InputBox(string caption, string label, ref string text, char passwordchar)
        {
            return fInputBox.Show(caption, label, ref text, passwordchar);
        }
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="caption">
        /// Заголовок окна
        /// </param>
        /// <param name="text">
        /// Введеный текст, или текст по умолчанию
        /// </param>
        public static DialogResult InputBox(string caption, ref string text)
        {
            return fInputBox.Show(caption, caption + ":", ref text);
        }
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="caption">
        /// Заголовок окна
        /// </param>
        /// <param name="label">
        /// Заголовок перед строкой ввода
        /// </param>
        /// <param name="text">
        /// Введеный текст, или текст по умолчанию
        /// </param>
        public static DialogResult InputBox(string caption, string label, ref string text)
        {
            return fInputBox.Show(caption, label, ref text);
        }
        #endregion InputBox
        #region InputMemo
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="caption">
        /// Заголовок окна
        /// </param>
        /// <param name="label">
        /// Заголовок перед строкой ввода
        /// </param>
        /// <param name="text">
        /// Введеный текст, или текст по умолчанию
        /// </param>
        public static DialogResult InputMemo(string caption, string label, ref string text)
        {
            return fInputBox.Show(caption, label, ref text);
        }
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="caption">
        /// Заголовок окна
        /// </param>
        /// <param name="text">
        /// Введеный текст, или текст по умолчанию
        /// </param>
        public static DialogResult InputMemo(string caption, ref string text)
        {
            return fInputBox.Show(caption, caption + ":", ref text);
        }
        #endregion InputMemo
        #endregion Диалоговое окно запроса информации
        #region Диалоговое окно вывода сообщения об ошибке
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="error">
        /// Информация об ошибке
        /// </param>
        /// <param name="detail">
        /// Подробная информация об ошибке
        /// </param>
        public static DialogResult ErrorBox(string error, string detail)
        {
            // The message is the formatted error, a blank line, then the formatted detail. The
            // title reuses msgError with an empty argument.
            string text = string.Format(Resource.msgError, error) +
                      Environment.NewLine + Environment.NewLine + string.Format(Resource.msgErrorDetail, detail);
            return Message(text, string.Format(Resource.msgError, string.Empty), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="errorNo">
        /// Номер ошибки
        /// </param>
        /// <param name="error">
        /// Информация об ошибке
        /// </param>
        /// <param name="detail">
        /// Подробная информация об ошибке
        /// </param>
        public static DialogResult ErrorBox(string errorNo, string error, string detail)
        {
            string text = string.Format(Resource.msgErrorNo, errorNo, error) +
                      Environment.NewLine + Environment.NewLine + string.Format(Resource.msgErrorDetail, detail);
            return Message(text, string.Format(Resource.msgError, errorNo), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #region ErrorMemo
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="error">
        /// Информация об ошибке
        /// </param>
        /// <param name="ex">
        /// Подробная информация об ошибке в виде EXCEPTION
        /// Передается ex.ToString() для вывода сообщения
        /// </param>
        public static DialogResult ErrorMemo(string error, Exception ex)
        {
            // A null exception shows nothing and returns OK.
            if (!Equals(ex, null))
            {
                return fErrorMessage.Show(Resource.msgErrorCaption, error, ex.ToString(), false);
            }
            return DialogResult.OK;
        }
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="ex">
        /// Подробная информация об ошибке в виде EXCEPTION
        /// Передается ex.ToString() для вывода сообщения
        /// </param>
        public static DialogResult ErrorMemo(Exception ex)
        {
            if (!Equals(ex, null))
            {
                Exception e = ex;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendLine(e.Message);
                // Collects the top message plus at most ten inner-exception messages, so a chain
                // of 12 nested exceptions yields 11 lines. The full ex.ToString() goes to the
                // detail pane.
                for (int i = 0; i < 10; i++)
                {
                    if (Equals(e = e.InnerException, null)) break;
                    sb.AppendLine(e.Message);
                }
                return fErrorMessage.Show(Resource.msgErrorCaption, sb.ToString(), ex.ToString(), false);
            }
            return DialogResult.OK;
        }
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="error">
        /// Информация об ошибке
        /// </param>
        /// <param name="detail">
        /// Подробная информация об ошибке
        /// </param>
        public static DialogResult ErrorMemo(string error, string detail)
        {
            return fErrorMessage.Show(Resource.msgErrorCaption, error, detail, false);
        }
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="errorNo">
        /// Номер ошибки
        /// </param>
        /// <param name="error">
        /// Информация об ошибке
        /// </param>
        /// <param name="detail">
        /// Подробная информация об ошибке
        /// </param>
        public static DialogResult ErrorMemo(string errorNo, string error, string detail)
        {
            // errorNo is appended after a space, e.g. the caption followed by " 42".
            return fErrorMessage.Show(Resource.msgErrorCaption + " " + errorNo, error, detail, false);
        }
        #endregion ErrorMemo
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="error">
        /// Информация об ошибке
        /// </param>
        /// <param name="detail">
        /// Подробная информация об ошибке
        /// </param>
        public static DialogResult WarningMemo(string error, string detail)
        {
            return fErrorMessage.Show(Resource.msgWarningCaption, error, detail, true);
        }
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="errorNo">
        /// Номер ошибки
        /// </param>
        /// <param name="error">
        /// Информация об ошибке
        /// </param>
        /// <param name="detail">
        /// Подробная информация об ошибке
        /// </param>
        public static DialogResult WarningMemo(string errorNo, string error, string detail)
        {
            return fErrorMessage.Show(Resource.msgWarningCaption + " " + errorNo, error, detail, true);
        }
        #endregion Диалоговое окно вывода сообщения об ошибке
        #region Диалоговое окно вывода сообщения
        #region YesNo
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="deleteitem">
        /// Удаляемый объект
        /// </param>
        public static DialogResult DeleteX(string deleteitem)
        {
            // deleteitem fills the msgDeleteX format string. The answer is Yes or No.
            return YNQestion(string.Format(Resource.msgDeleteX, deleteitem));
        }
        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        /// <param name="question">
        /// Информация о вопросе подтверждающем действие
        /// </param>
        public static DialogResult YNQestion(string question)
        {
            return Message(question, Resource.msgQuestionCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        #endregion YesNo
        /// <summary>
        /// Показать диалоговое окно общее окно сообщения имеющее все атрибуты в parameters
        /// </summary>
        /// <param name="text">
        /// текст сообщения
        /// </param>
        /// <param name="caption">
        /// Заголовок окна
        /// </param>
        /// <param name="mbb">
        /// Строка подтверждения, например, MessageBoxButtons.OK 
        /// </param>
        /// <param name="mbi">
        /// Тип оформления окна, например, MessageBoxIcon.Error 
        /// </param>
        public static DialogResult Message(string text, string caption, MessageBoxButtons mbb, MessageBoxIcon mbi)
        {
            return MessageBox.Show(text, caption, mbb, mbi);
        }
        #endregion Диалоговое окно вывода сообщения
    }
}
