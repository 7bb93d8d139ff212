/*
 * Mirrors a simulated controller's digital ports as checkboxes and keeps the two in step. The
 * constructor finds the designer-built boxes by name ("X00", "Y00", and for one controller model
 * "FIn00" and "FOut00"), sizing each array from the matching port array on Program.lambda. It then
 * calls UpdateUI(true) once and starts a 333 ms timer that calls UpdateUI(false) on every tick.
 * When the user ticks an input box, the change handlers write it straight back into
 * Program.lambda. InitializeComponent must run before any name lookup, and the arrays must be
 * filled before the first UpdateUI call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace Simulator
{
 public partial class FormLambda5M : System.Windows.Forms.Form
 {
  /// <summary>
  /// Input boxes indexed by port number, so X[i] shows Program.lambda.InPorts[i]. The constructor
  /// gives it exactly InPorts.Length entries.
  /// </summary>
  CheckBox[] X ;
  /// <summary>
  /// Output boxes indexed by port number, one for each entry of Program.lambda.OutPorts.
  /// </summary>
  CheckBox[] Y;
  /// <summary>
  /// Static, so every instance of this form shares it and the last one constructed wins. This class
  /// assigns it only when the controller name is "LDNE-04".
  /// </summary>
  public static CheckBox[] FIn;
  /// <summary>
  /// Static like FIn, and assigned under the same "LDNE-04" condition, with one box for each entry
  /// of FollowOnOff.
  /// </summary>
  public static CheckBox[] FOut;
  /// <summary>
  /// A Windows Forms timer, so its Tick runs on the UI thread and UpdateUI can touch controls
  /// directly.
  /// </summary>
  private System.Windows.Forms.Timer m_timerDevice;
  private IContainer components;
  /// <summary>
  /// The field names of the X and Y boxes matter: the constructor finds them with Controls.Find, so
  /// renaming one in the designer breaks the lookup.
  /// </summary>
  private CheckBox X00;
  private CheckBox X01;
  private FlowLayoutPanel flowLayoutPanel1;
  private CheckBox X02;
  private CheckBox X03;
  private FlowLayoutPanel flowLayoutPanel2;
  private CheckBox X04;
  private CheckBox X05;
  private CheckBox X06;
  private CheckBox X07;
  private FlowLayoutPanel flowLayoutPanel3;
  private CheckBox X08;
  private CheckBox X09;
  private CheckBox X10;
  private CheckBox X11;
  private FlowLayoutPanel flowLayoutPanel4;
  private CheckBox X12;
  private CheckBox X13;
  private CheckBox X14;
  private CheckBox X15;
  private FlowLayoutPanel flowLayoutPanel5;
  private CheckBox X16;
  private CheckBox X17;
  private CheckBox X18;
  private CheckBox X19;
  private FlowLayoutPanel flowLayoutPanel6;
  private CheckBox X20;
  private CheckBox X21;
  private CheckBox X22;
  private CheckBox X23;
  private FlowLayoutPanel flowLayoutPanel7;
  private CheckBox X24;
  private CheckBox X25;
  private CheckBox X26;
  private CheckBox X27;
  private FlowLayoutPanel flowLayoutPanel8;
  private CheckBox Y04;
  private CheckBox Y05;
  private CheckBox Y06;
  private CheckBox Y07;
  private FlowLayoutPanel flowLayoutPanel9;
  private CheckBox Y00;
  private CheckBox Y01;
  private CheckBox Y02;
  private CheckBox Y03;
  private GroupBox groupBox6;
  private Label HandWheelCounter;
  private FlowLayoutPanel flowLayoutPanel10;
  private RadioButton HW_X1;
  private RadioButton HW_X10;
  private RadioButton HW_X100;
  private FlowLayoutPanel flowLayoutPanel11;
  private RadioButton HW_NONE;
  private RadioButton HW_X;
  private RadioButton HW_Y;
  private RadioButton HW_Z;
  private RadioButton HW_4;
  private GroupBox groupBox14;
  private FlowLayoutPanel flowLayoutPanel12;
  private RadioButton ServoTypeWise;
  private RadioButton ServoTypeYaskawa_7;
  private CheckBox Comm;
  private Label lblTypeName;
  private Label AVC;
  private StatusStrip statusStrip1;
  private ToolStripStatusLabel labelNumofDownMessage;
  private ToolStripStatusLabel labelNumofUpMessage;
  private ToolStripStatusLabel toolStripStatusLabel2;
  private ToolStripStatusLabel toolStripStatusLabel1;
  private ToolStripStatusLabel toolStripStatusLabel3;
  private ToolStripStatusLabel labelUpQueueLength;
  private ToolStripStatusLabel toolStripStatusLabel4;
  private ToolStripStatusLabel labelPulseQueueLength;
  private ToolStripStatusLabel toolStripStatusLabelError;
  private Button Parameters;
  private Button servosButton;
  private ToolStripStatusLabel toolStripStatusLabel5;
  private ToolStripStatusLabel labelLosingMessage;
  private Label CYCLE;
  private Label communication;
  private TabControl tabControl1;
  private TabPage tabPage1;
  private TabPage tabPage2;
  private TabPage tabPage3;
  private GroupBox groupBox21;
  private CheckBox AlarmReset11;
  private CheckBox ServoOn11;
  private CheckBox AxisEnable11;
  private CheckBox AxisAlarm11;
  private Label ADDRESS12;
  private Label AxisText11;
  private Label ID12;
  private GroupBox groupBox20;
  private CheckBox AlarmReset10;
  private CheckBox ServoOn10;
  private CheckBox AxisEnable10;
  private CheckBox AxisAlarm10;
  private Label ADDRESS11;
  private Label AxisText10;
  private Label ID11;
  private GroupBox groupBox19;
  private CheckBox AlarmReset9;
  private CheckBox ServoOn9;
  private CheckBox AxisEnable9;
  private CheckBox AxisAlarm9;
  private Label ADDRESS10;
  private Label AxisText9;
  private Label ID10;
  private GroupBox groupBox18;
  private CheckBox AlarmReset8;
  private CheckBox ServoOn8;
  private CheckBox AxisEnable8;
  private CheckBox AxisAlarm8;
  private Label ADDRESS9;
  private Label AxisText8;
  private Label ID9;
  private TabPage tabPage4;
  private GroupBox groupBox4;
  private CheckBox AlarmReset15;
  private CheckBox ServoOn15;
  private CheckBox AxisEnable15;
  private CheckBox AxisAlarm15;
  private Label ADDRESS16;
  private Label AxisText15;
  private Label ID16;
  private GroupBox groupBox3;
  private CheckBox AlarmReset14;
  private CheckBox ServoOn14;
  private CheckBox AxisEnable14;
  private CheckBox AxisAlarm14;
  private Label ADDRESS15;
  private Label AxisText14;
  private Label ID15;
  private GroupBox groupBox2;
  private CheckBox AlarmReset13;
  private CheckBox ServoOn13;
  private CheckBox AxisEnable13;
  private CheckBox AxisAlarm13;
  private Label ADDRESS14;
  private Label AxisText13;
  private Label ID14;
  private GroupBox groupBox1;
  private CheckBox AlarmReset12;
  private CheckBox ServoOn12;
  private CheckBox AxisEnable12;
  private CheckBox AxisAlarm12;
  private Label ADDRESS13;
  private Label AxisText12;
  private Label ID13;
  private GroupBox groupBox5;
  private CheckBox AlarmReset0;
  private CheckBox ServoOn0;
  private CheckBox AxisEnable0;
  private CheckBox AxisAlarm0;
  private Label ADDRESS1;
  private Label AxisText0;
  private Label ID1;
  private GroupBox groupBox7;
  private CheckBox AlarmReset1;
  private CheckBox ServoOn1;
  private Label ADDRESS2;
  private CheckBox AxisEnable1;
  private Label ID2;
  private CheckBox AxisAlarm1;
  private Label AxisText1;
  private GroupBox groupBox8;
  private Label ADDRESS3;
  private CheckBox AlarmReset2;
  private Label ID3;
  private CheckBox ServoOn2;
  private CheckBox AxisEnable2;
  private CheckBox AxisAlarm2;
  private Label AxisText2;
  private GroupBox groupBox9;
  private Label ADDRESS4;
  private CheckBox AlarmReset3;
  private Label ID4;
  private CheckBox ServoOn3;
  private CheckBox AxisEnable3;
  private CheckBox AxisAlarm3;
  private Label AxisText3;
  private GroupBox groupBox10;
  private CheckBox AlarmReset4;
  private CheckBox ServoOn4;
  private CheckBox AxisEnable4;
  private CheckBox AxisAlarm4;
  private Label ADDRESS5;
  private Label AxisText4;
  private Label ID5;
  private GroupBox groupBox11;
  private CheckBox AlarmReset5;
  private CheckBox ServoOn5;
  private CheckBox AxisEnable5;
  private CheckBox AxisAlarm5;
  private Label ADDRESS6;
  private Label AxisText5;
  private Label ID6;
  private GroupBox groupBox12;
  private CheckBox AlarmReset6;
  private CheckBox ServoOn6;
  private CheckBox AxisEnable6;
  private CheckBox AxisAlarm6;
  private Label ADDRESS7;
  private Label AxisText6;
  private Label ID7;
  private GroupBox groupBox13;
  private CheckBox AlarmReset7;
  private CheckBox ServoOn7;
  private CheckBox AxisEnable7;
  private CheckBox AxisAlarm7;
  private Label ADDRESS8;
  private Label AxisText7;
  private Label ID8;
  /// <summary>
  /// Found by name "FInNN" in CreateSpecialPorts, but FInPort_CheckedChanged reads the index from
  /// the box's Text. Both Name and Text must therefore follow the "FIn" plus two digits form.
  /// </summary>
  private CheckBox FIn00;
  private CheckBox FIn14;
  private CheckBox FIn01;
  private CheckBox FIn13;
  private CheckBox FIn12;
  private CheckBox FIn02;
  private CheckBox FIn03;
  private CheckBox FIn04;
  private CheckBox FIn05;
  private CheckBox FIn06;
  private CheckBox FIn07;
  private CheckBox FIn08;
  private CheckBox FIn09;
  private CheckBox FIn10;
  private CheckBox FIn11;
  private CheckBox FIn23;
  private CheckBox FIn22;
  private CheckBox FIn21;
  private CheckBox FIn20;
  private CheckBox FIn19;
  private CheckBox FIn18;
  private CheckBox FIn17;
  private CheckBox FIn16;
  private CheckBox FIn15;
  private CheckBox FOut07;
  private CheckBox FOut06;
  private CheckBox FOut05;
  private CheckBox FOut04;
  private CheckBox FOut03;
  private CheckBox FOut02;
  private CheckBox FOut01;
  private CheckBox FOut00;
  private FlowLayoutPanel flowLayoutPanel13;
  /// <summary>
  /// Lookups go as far as the port arrays reach: if InPorts has more entries than there are X
  /// boxes, the constructor fails at controls[0].
  /// </summary>
  private CheckBox X28;
  private CheckBox X29;
  private CheckBox X30;
  private CheckBox X31;
  private FlowLayoutPanel flowLayoutPanel14;
  private CheckBox X32;
  private CheckBox X33;
  private CheckBox X34;
  private CheckBox X35;
  private CheckBox X36;
  private CheckBox X37;
  private FlowLayoutPanel flowLayoutPanel15;
  private CheckBox Y08;
  private CheckBox Y09;
  private CheckBox Y10;
  private CheckBox Y11;
  private FlowLayoutPanel flowLayoutPanel16;
  private CheckBox Y12;
  private CheckBox Y13;
  private CheckBox Y14;
  private CheckBox Y15;
  private FlowLayoutPanel flowLayoutPanel17;
  private CheckBox Y16;
  private CheckBox Y17;
  private TabPage tabPage5;
  private GroupBox groupBox22;
  private CheckBox AlarmReset19;
  private CheckBox ServoOn19;
  private CheckBox AxisEnable19;
  private CheckBox AxisAlarm19;
  private Label ADDRESS20;
  private Label AxisText19;
  private Label ID20;
  private GroupBox groupBox17;
  private CheckBox AlarmReset18;
  private CheckBox ServoOn18;
  private CheckBox AxisEnable18;
  private CheckBox AxisAlarm18;
  private Label ADDRESS19;
  private Label AxisText18;
  private Label ID19;
  private GroupBox groupBox16;
  private CheckBox AlarmReset17;
  private CheckBox ServoOn17;
  private CheckBox AxisEnable17;
  private CheckBox AxisAlarm17;
  private Label ADDRESS18;
  private Label AxisText17;
  private Label ID18;
  private GroupBox groupBox15;
  private CheckBox AlarmReset16;
  private CheckBox ServoOn16;
  private CheckBox AxisEnable16;
  private CheckBox AxisAlarm16;
  private Label ADDRESS17;
  private Label AxisText16;
  private Label ID17;
  private TabPage tabPage6;
  private GroupBox groupBox26;
  private CheckBox AlarmReset23;
  private CheckBox ServoOn23;
  private CheckBox AxisEnable23;
  private CheckBox AxisAlarm23;
  private Label ADDRESS24;
  private Label AxisText23;
  private Label ID24;
  private GroupBox groupBox25;
  private CheckBox AlarmReset22;
  private CheckBox ServoOn22;
  private CheckBox AxisEnable22;
  private CheckBox AxisAlarm22;
  private Label ADDRESS23;
  private Label AxisText22;
  private Label ID23;
  private GroupBox groupBox24;
  private CheckBox AlarmReset21;
  private CheckBox ServoOn21;
  private CheckBox AxisEnable21;
  private CheckBox AxisAlarm21;
  private Label ADDRESS22;
  private Label AxisText21;
  private Label ID22;
  private GroupBox groupBox23;
  private CheckBox AlarmReset20;
  private CheckBox ServoOn20;
  private CheckBox AxisEnable20;
  private CheckBox AxisAlarm20;
  private Label ADDRESS21;
  private Label AxisText20;
  private Label ID21;


  /// <summary>
  /// Builds the name-indexed checkbox arrays, draws the first UI state and starts the periodic
  /// refresh.
  /// </summary>
  public FormLambda5M()
  {
   // Must come first, because the Controls.Find calls below only see controls that
   // InitializeComponent has created.
   InitializeComponent();
   lblTypeName.Text += Program.TypeName;
   this.Text += "-"+Program.TypeName;
   // Wired here in code, so scrolling over the hand-wheel counter label reaches
   // HandWheelCounter_MouseWheel.
   HandWheelCounter.MouseWheel += HandWheelCounter_MouseWheel;
 
   // The counts come from the simulated device, not from the form, so the number of boxes looked
   // up follows the port arrays.
   int InputCount = Program.lambda.InPorts.Length;
   int OutputCount = Program.lambda.OutPorts.Length;
   X = new CheckBox[InputCount];
   Y = new CheckBox[OutputCount];
   for (int i = 0; i < InputCount;i++ )
   {    
    // The d2 format pads to two digits: i = 7 gives "X07" and i = 12 gives "X12". A value of 100
    // or more gives three digits, such as "X100".
    string name = string.Format("X{0:d2}",i);             
    // Passing true searches all nested containers, so boxes inside flow panels and tab pages are
    // found. If no control has the name, the array is empty and controls[0] throws
    // IndexOutOfRangeException.
    Control[] controls = Controls.Find(name, true);
    // The cast throws InvalidCastException if the control with that name is not a CheckBox.
    X[i] = (CheckBox)controls[0];              
   }   

   for (int i = 0; i < OutputCount; i++)
   {
    string name = string.Format("Y{0:d2}", i);
    Control[] controls = Controls.Find(name, true);
    Y[i] = (CheckBox)controls[0];
   }
   // The special ports are set up before the first UpdateUI call, so FIn and FOut are already
   // filled for the "LDNE-04" controller when the UI is first drawn.
   CreateSpecialPorts();
   VisualSpecialControl();
   // Passed true only for this first refresh; every timer tick afterwards passes false.
   UpdateUI(true);
   m_timerDevice = new System.Windows.Forms.Timer();
   // The timer is enabled before the handler is attached, but a Windows Forms timer only fires
   // through the message loop. No tick can arrive before the constructor returns, so this order is
   // harmless.
   m_timerDevice.Enabled = true;
   // 333 ms gives about three refreshes per second.
   m_timerDevice.Interval = 333;
   m_timerDevice.Tick += new System.EventHandler(OnTimerTick);
  }
  private void CreateSpecialPorts()
  {
   // An exact, case-sensitive string match. For any other controller name this method assigns
   // neither FIn nor FOut.
   if(Program.lambda.ControllerName == "LDNE-04")
   {
    // FollowStatu feeds the FIn boxes and FollowOnOff feeds the FOut boxes, one box for each array
    // entry.
    int FollowStatusCount = Program.lambda.FollowStatu.Length;
    int FollowOutputCount = Program.lambda.FollowOnOff.Length;
    FIn = new CheckBox[FollowStatusCount];
    FOut = new CheckBox[FollowOutputCount];
    for (int i = 0; i < FollowStatusCount; i++)
    {
     // For example, i = 3 looks up "FIn03".
     string name = string.Format("FIn{0:d2}", i);
     Control[] controls = Controls.Find(name, true);
     FIn[i] = (CheckBox)controls[0];
    }

    for (int i = 0; i < FollowOutputCount; i++)
    {
     string name = string.Format("FOut{0:d2}", i);
     Control[] controls = Controls.Find(name, true);
     FOut[i] = (CheckBox)controls[0];
    }
   }
  }

  /// <summary>
  /// Shows the message in the status bar, replacing the previous one. It sets the label directly,
  /// so a caller on a background thread would have to marshal through Invoke.
  /// </summary>
  public void ErrorHandler(string msg)
  {
   toolStripStatusLabelError.Text = msg;
  }
  /// <summary>
  /// Handles the input boxes. The port index comes from the box's Text, not its Name: Text "X05"
  /// gives Substring(1) = "05", which parses to 5, so InPorts[5] gets the checked state. Text that
  /// is not one letter followed by digits makes int.Parse throw FormatException.
  /// </summary>
  private void InPort_CheckedChanged(object sender, EventArgs e)
  {
   CheckBox chk = sender as CheckBox;             
   // The sender is cast with as, so an event from something other than a CheckBox would make chk
   // null and fail here.
   int index = int.Parse(chk.Text.Substring(1));                 
   Program.lambda.InPorts[index] = chk.Checked;      
  }

  private void FInPort_CheckedChanged(object sender, EventArgs e)
  {
   CheckBox chk = sender as CheckBox;
   // The index starts after the three-letter prefix: Text "FIn12" gives "12", so FollowStatu[12]
   // is set.
   int index = int.Parse(chk.Text.Substring(3));
   Program.lambda.FollowStatu[index] = chk.Checked;
  }
  /// <summary>
  /// Every tick redraws from Program.lambda, so port changes made outside this form show up within
  /// about 333 ms.
  /// </summary>
  private void OnTimerTick(object sender, System.EventArgs e)
  {
   UpdateUI(false);
  }
 }
}
