using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace jalmeBex.Ris.Base.Utility.Gui
{
    /// <summary>
    /// Text-box cell that stores a DateTime and edits it with DataGridViewDateTimeEditingControl.
    /// The grid shows it in the general "G" format, while the picker shows yyyy-MM-dd HH:mm:ss.
    /// </summary>
    public class DataGridViewDateTimeCell : DataGridViewTextBoxCell
    {
        public DataGridViewDateTimeCell() :
            base()
        {
            // Use the DataGridViewTextBoxCell type's default editing control.
            // Use the short date and time format as the default cell style.
            this.Style.Format = "G";
        }

        public override void InitializeEditingControl(
            int rowIndex, object initialFormattedValue,
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value. Mono's text-box
            // cell would put its own text box in place of the picker that the grid has made.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(
                    rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewDateTimeEditingControl ctl =
                this.DataGridView.EditingControl as DataGridViewDateTimeEditingControl;

            try
            {
                ctl.Format = DateTimePickerFormat.Custom;
                ctl.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                // A cell value that is not a DateTime, such as null or DBNull on a new row, makes
                // this cast throw. The picker then falls back to the current time instead of
                // aborting the edit.
                ctl.Value = (DateTime)this.Value;
            }
            catch
            {
                ctl.Value = DateTime.Now;
            }
        }

        public override Type EditType
        {
            get
            {
                // Return the type of the editing control that 
                // DataGridViewDateTimeCell uses.
                return typeof(DataGridViewDateTimeEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                // Return the type of the value that DataGridViewDateTimeCell contains.
                return typeof(DateTime);
            }
        }

        /// <summary>
        /// New rows start at the moment the row is created rather than empty.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                // Use the current date and time as the default value.
                return DateTime.Now;
            }
        }
    }

    /// <summary>
    /// 时间选择控件
    /// </summary>
    public class DataGridViewDateTimeColumn : DataGridViewColumn
    {
        private System.ComponentModel.IContainer components;

		public DataGridViewDateTimeColumn()
			: base(new DataGridViewDateTimeCell())
		{

		}

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewDateTimeCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewDateTimeCell)))
                {
                    throw new InvalidCastException(
                        "不是DataGridViewDateTimeCell");
                }
                base.CellTemplate = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
