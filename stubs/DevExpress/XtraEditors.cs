// Stand-in for the DevExpress WinForms suite: forms, buttons, labels, text editors and repository items on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public FormIconOptions IconOptions { get; }

        public XtraForm()
        {
            IconOptions = new FormIconOptions(this);
        }
    }

    public class FormIconOptions
    {
        private readonly Form form;
        private Image image;

        public FormIconOptions(Form form)
        {
            this.form = form;
        }

        public Image Image
        {
            get => image;
            set
            {
                image = value;
                if (value == null)
                    return;
                form.Icon = Icon.FromHandle(new Bitmap(value).GetHicon());
            }
        }
    }

    public class SimpleButton : Button
    {
        /// <summary>
        /// StyleController is only stored and changes nothing in this stub; in DevExpress the
        /// assigned controller supplies the control's appearance.
        /// </summary>
        public object StyleController { get; set; }
    }

    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical,
    }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public object StyleController { get; set; }
        public LabelAutoSizeMode AutoSizeMode { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (AutoSizeMode == LabelAutoSizeMode.Vertical)
                Height = GetFittingHeight(Width);
        }

        internal int GetFittingHeight(int width) =>
            TextRenderer.MeasureText(Text, Font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical;
    }

    public class BaseEdit : TextBox
    {
        private readonly List<Binding> followed = new List<Binding>();

        public RepositoryItem Properties { get; }
        public object StyleController { get; set; }

        public BaseEdit() : this(new RepositoryItemTextEdit())
        {
        }

        protected BaseEdit(RepositoryItem properties)
        {
            Properties = properties;
            properties.OwnerEdit = this;
            // Mono's binding does not follow INotifyPropertyChanged: re-read the bound value when the source says so.
            DataBindings.CollectionChanged += (_, e) =>
            {
                if (e.Action == CollectionChangeAction.Add && e.Element is Binding binding && binding.DataSource is INotifyPropertyChanged source && !followed.Contains(binding))
                {
                    followed.Add(binding);
                    source.PropertyChanged += (__, args) =>
                    {
                        if (args.PropertyName == binding.BindingMemberInfo.BindingField)
                            binding.ReadValue();
                    };
                }
            };
        }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit()
        {
        }

        protected TextEdit(RepositoryItem properties) : base(properties)
        {
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit())
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum CheckBoxStyle
    {
        Default,
        CheckBox,
        Radio,
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;

        /// <summary>
        /// Here this fires only through RaiseEditValueChanged, which the grid stub calls after a
        /// check-box click; DevExpress editors raise it whenever their edit value changes.
        /// </summary>
        public event EventHandler EditValueChanged;

        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        internal TextBox OwnerEdit { get; set; }

        public bool ReadOnly
        {
            get => readOnly;
            set
            {
                readOnly = value;
                if (OwnerEdit != null)
                    OwnerEdit.ReadOnly = value;
            }
        }

        internal void RaiseEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
    }

    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }
}
