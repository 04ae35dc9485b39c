/*
 * Bridges this program and an add-in window through custom window messages: outgoing codes are
 * posted to the add-in window, and incoming codes are turned into .NET events. The constructor
 * fixes two message ids, one stamped on every outgoing post and one matched in WndProc. The add-in
 * window handle must be assigned through CRMAddInHandle before anything is posted. SendWndMsg puts
 * an AddInWParamType code in wParam and a number or pointer in lParam. WndProc switches on the
 * incoming wParam, raises the matching event when it has subscribers, and passes every message on
 * to the base Control.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CA.CRM
{
    /// <summary>
    /// Deriving from Control gives the class a window whose WndProc receives the posted messages.
    /// </summary>
    class CWinMsgHandler :Control
    {
        [DllImport("user32.dll")]
        public static extern int RegisterWindowMessage(string lpString);    //为打开的窗口注册新的窗口消息

        /// <summary>
        /// PostMessage queues the message and returns without waiting for the target window to
        /// process it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern Int64 PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The request codes are below 100, and each response code is its request plus 1000, so
        /// Dial_Outgoing_Call 10 pairs with 1010. Codes from 2000 up are listed under Addin2CA, and
        /// Incoming_Notification_Response 3000 is likewise Incoming_Notification 2000 plus 1000.
        /// </summary>
        internal enum AddInWParamType : int
        {
            
            //CA初始化动作
            //CA初始化动作返回
            CA_Connection = 0,
            CA_Connection_Response = 1000,
            CA_Disconnection = 1,
            CA_Disconnection_Response = 1001,

            //请求发出呼叫
            //请求发出呼叫返回
            Dial_Outgoing_Call = 10,
            Dial_Outgoing_Call_Response = 1010,
            
            //发出应答呼叫请求
            //发出应答呼叫请求返回
            Call_Response = 11,
            Call_Response_Response = 1011,

            //发出挂机呼叫
            //发出挂机呼叫返回
            Call_Disconnecting = 12,
            Call_Disconnecting_Response = 1012,

            //请求获得特定资源字符串
            //请求获得特定资源字符串返回
            Special_Resource_String_Retrieving = 21,
            Special_Resource_String_Retrieving_Response = 1021,

            //请求功能列表
            //请求功能列表返回
            //详见：Addin2CA = 2031
            Get_FunctionList = 31,
            Get_FunctionList_Response = 1031,

            //Quick Dialer view模式取得坐席预定通知清单
            //Quick Dial view模式取得坐席预定通知清单返回
            //详见：Addin2CA = 2041
            Get_ScheduleList = 41,
            Get_ScheduleList_Response = 1041,

            //停响
            //停响返回
            Not_Ringing = 51,
            Not_Ringing_Response = 1051,

            //Addin2CA:
            Incoming_Notification = 2000,
            Incoming_Stop_Notification = 2001,
            Start_Connecting_Notification = 2002,
            Get_FunctionList_Notification = 2031,
            Get_ScheduleList_Notification = 2041,
            General_Purpose_Error_Notification = 2100,
            Incoming_Notification_Response = 3000
        }

        /// <summary>
        /// WM_Addin2CA is compared with each incoming message id in WndProc, and WM_CA2Addin is the
        /// message id of every post. Both are set once, in the constructor.
        /// </summary>
        private int WM_Addin2CA;
        private int WM_CA2Addin;

        /// <summary>
        /// This is the destination window of every post, and it stays IntPtr.Zero until
        /// CRMAddInHandle is assigned.
        /// </summary>
        private IntPtr CAAddInHandle;
        /// <summary>
        /// Both SendWndMsg overloads overwrite these with the values just posted, and they are read
        /// only by the log line that follows.
        /// </summary>
        private IntPtr msgWParam;
        private IntPtr msgLParam;

        //CA初始化动作
        internal event EventHandler crmDisconnect;

        //CA初始化动作返回
        //无

        //请求发出呼叫
        internal event EventHandler crmMakeCall;

        //请求发出呼叫返回
        //无

        //CA打开/关闭窗口动作
        internal event EventHandler<Components.CCustomItems.EventArgs<int>> crmIncomingNotificationResponse;

        //CA打开/关闭窗口动作返回
        //无

        //发出应答呼叫请求
        internal event EventHandler crmAnswerCall;

        //发出应答呼叫请求返回
        //无

        //发出挂机呼叫
        internal event EventHandler crmHangCall;

        //发出挂机呼叫返回
        //无

        //请求获得特定资源字符串
        internal event EventHandler<Components.CCustomItems.EventArgs<int>> crmStringRequest;
        
        //请求获得特定资源字符串返回
        //无

        //请求功能列表
        internal event EventHandler<Components.CCustomItems.EventArgs<int>> crmGetFunctionList;

        //请求功能列表返回
        //无

        //Quick Dialer view模式取得坐席预定通知清单
        internal event EventHandler crmGetScheduleListNotification;

        //Quick Dialer view模式取得坐席预定通知清单返回
        internal event EventHandler<Components.CCustomItems.EventArgs<int>> crmGetScheduleListResponse;
 
        //停响
        internal event EventHandler crmNotRinging;
        //停响返回
        //无

        public IntPtr CRMAddInHandle
        {
            get { return this.CAAddInHandle; }
            set { this.CAAddInHandle = value; }
        }



        /// <summary>
        /// Only the two message ids are stored here; the add-in handle is supplied separately
        /// through CRMAddInHandle.
        /// </summary>
        internal CWinMsgHandler(int Addin2CA, int CA2Addin)
        {
            this.WM_Addin2CA = Addin2CA;
            this.WM_CA2Addin = CA2Addin;
        }

        //CA2Addin
        internal void SendWndMsg(AddInWParamType WParamType, int LParamValue)
        {
            // For example, SendWndMsg(AddInWParamType.Dial_Outgoing_Call_Response, 5) posts wParam
            // 1010 and lParam 5.
            this.msgWParam = new IntPtr((int)WParamType);
            this.msgLParam = new IntPtr(LParamValue);
            // The return value of PostMessage is not checked, so the log line below is written
            // whether or not the post succeeded.
            PostMessage(this.CAAddInHandle, this.WM_CA2Addin, this.msgWParam, this.msgLParam);
            LoggerIF.CDebugLog.writeInfo("[CA2Addin] LParam: " + this.msgLParam.ToString() + " WParam: " + this.msgWParam.ToString());
        }

        /// <summary>
        /// This overload passes a pointer-sized lParam through unchanged instead of widening an
        /// int.
        /// </summary>
        internal void SendWndMsg(AddInWParamType WParamType, IntPtr LParamValue)
        {
            this.msgWParam = new IntPtr((int)WParamType);
            this.msgLParam = LParamValue;
            PostMessage(this.CAAddInHandle, this.WM_CA2Addin, this.msgWParam, this.msgLParam);
            LoggerIF.CDebugLog.writeInfo("[CA2Addin] LParam: " + this.msgLParam.ToString() + " WParam: " + this.msgWParam.ToString());
        }

        //重载函数,处理Windows中的消息队列
        protected override void WndProc(ref Message m)
        {
            // Messages with any other id skip the switch entirely but still reach base.WndProc
            // below.
            if( m.Msg == WM_Addin2CA )
            {
                LoggerIF.CDebugLog.writeInfo("[Addin2CA] LParam: " + m.LParam + " WParam: " + m.WParam);
                switch(m.WParam.ToInt32())
                {
                    //CA初始化动作
                    //CA初始化动作返回
                    case (int)AddInWParamType.CA_Connection:
                        break;

                    case (int)AddInWParamType.CA_Connection_Response:
                        break;

                    case (int)AddInWParamType.CA_Disconnection:
                        // Each event is raised only when it has subscribers, and its handlers run
                        // synchronously inside WndProc before base processing continues.
                        if (this.crmDisconnect != null)
                            this.crmDisconnect(this, new EventArgs());
                        break;

                    case (int)AddInWParamType.CA_Disconnection_Response:
                        break;

                    //请求发出呼叫
                    //请求发出呼叫返回
                    case (int)AddInWParamType.Dial_Outgoing_Call:
                        if (this.crmMakeCall != null)
                            this.crmMakeCall(this, new EventArgs());
                        break;

                    case (int)AddInWParamType.Dial_Outgoing_Call_Response:
                        break;

                    //CA打开/关闭窗口动作
                    //CA打开/关闭窗口动作返回
                    //详见：Addin2CA
                    case (int)AddInWParamType.Incoming_Notification_Response:
                        // The lParam is converted through its decimal text, so lParam 1 yields
                        // EventArgs<int> carrying 1. A value outside the Int32 range makes
                        // int.Parse throw OverflowException out of WndProc.
                        if (this.crmIncomingNotificationResponse != null)
                            this.crmIncomingNotificationResponse(this, new Components.CCustomItems.EventArgs<int>(int.Parse(m.LParam.ToString())));
                        break;

                    //发出应答呼叫请求
                    //发出应答呼叫请求返回
                    case (int)AddInWParamType.Call_Response:
                        if (this.crmAnswerCall != null)
                            this.crmAnswerCall(this, new EventArgs());
                        break;

                    case (int)AddInWParamType.Call_Response_Response:
                        break;

                    //发出挂机呼叫
                    //发出挂机呼叫返回
                    case (int)AddInWParamType.Call_Disconnecting:
                        if (this.crmHangCall != null)
                            this.crmHangCall(this, new EventArgs());
                        break;

                    case (int)AddInWParamType.Call_Disconnecting_Response:
                        break;

                    //请求获得特定资源字符串
                    //请求获得特定资源字符串返回
                    case (int)AddInWParamType.Special_Resource_String_Retrieving:
                        // The lParam is handed to subscribers as an int, using the same text
                        // conversion as the other int-carrying events.
                        if (this.crmStringRequest != null)
                            this.crmStringRequest(this, new Components.CCustomItems.EventArgs<int>(int.Parse(m.LParam.ToString())));
                        break;

                    case (int)AddInWParamType.Special_Resource_String_Retrieving_Response:
                        break;

                    //请求功能列表
                    //请求功能列表返回
                    //详见：Addin2CA
                    case (int)AddInWParamType.Get_FunctionList:
                        // This uses the same lParam-to-int pattern, so subscribers receive the
                        // add-in's value unchanged.
                        if (this.crmGetFunctionList != null)
                            this.crmGetFunctionList(this, new Components.CCustomItems.EventArgs<int>(int.Parse(m.LParam.ToString())));
                        break;

                    case (int)AddInWParamType.Get_FunctionList_Response:
                        break;

                    //Quick Dialer view模式取得坐席预定通知清单
                    //Quick Dial view模式取得坐席预定通知清单返回
                    //详见：Addin2CA
                    case (int)AddInWParamType.Get_ScheduleList_Notification:
                        // The notification code 2041 raises an event with no data, while the
                        // response code 1041 below forwards its lParam.
                        if (this.crmGetScheduleListNotification != null)
                            this.crmGetScheduleListNotification(this, new EventArgs());
                        break;

                    case (int)AddInWParamType.Get_ScheduleList_Response:
                        // This is the only *_Response code that raises an event, and it carries
                        // the lParam as an int.
                        if (this.crmGetScheduleListResponse != null)
                            this.crmGetScheduleListResponse(this, new Components.CCustomItems.EventArgs<int>(int.Parse(m.LParam.ToString())));
                        break;

                    //停响
                    //停响返回
                    case (int)AddInWParamType.Not_Ringing:
                        // Like the other data-less commands, this raises a plain EventArgs, and
                        // the lParam is ignored.
                        if (this.crmNotRinging != null)
                            this.crmNotRinging(this, new EventArgs());
                        break;

                    case (int)AddInWParamType.Not_Ringing_Response:
                        break;
                    }//switch
            }
            // This call sits outside the if, so default Control processing runs for every message,
            // including the ones handled above.
            base.WndProc(ref m);
        }

    }
    

}
