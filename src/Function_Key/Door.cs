/*
 * Sends a door-open request for the first active call that is a doorphone call in the Talking
 * state, using the local extension and that call's id. It reports whether a request was sent. The
 * constructor runs the same check, so creating an instance, including the first GetInstance
 * access, makes one attempt.
 */
using System;

using CA.Main;
using CA.CallControl;
using LoggerIF;

namespace CA.Function_Key
{
    class Door
    {
        /// <summary>
        /// Created by the first GetInstance access and reused by every later access, so later
        /// accesses trigger no further attempt.
        /// </summary>
        private static Door m_this;

        public Door()
        {
            DoorPhone_Open();
        }

        /// <summary>
        /// Get the instance
        /// </summary>
        public static Door GetInstance
        {
            get 
            {
                if (m_this == null)
                {
                    m_this = new Door();
                }
                return m_this; 
            }
        }

        public bool DoorPhone_Open()
        {
            bool handled = false;
            string strCallID = "";
            System.Data.DataTable dtblCall = CClsCallControl.dtblActiveCall;
            try
            {
                if (dtblCall != null)
                {
                    for (int i = 0; i < dtblCall.Rows.Count; ++i)
                    {
                        // Only the first matching row is used; break ends the scan once the
                        // request is sent.
                        if (dtblCall.Rows[i]["dcCallState"].ToString() == "Talking" &&
                            dtblCall.Rows[i]["dcCallType"].ToString() == "Doorphone")
                        {
                            strCallID = dtblCall.Rows[i]["id"].ToString();

                            ClientEngine.Controller.CClientEngineClientIF.DoorOpen(CDataBuffer.strExt, 
                                                                                   strCallID
                                                                                   );
                            handled = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception, including one thrown by DoorOpen, is logged here. The method then
                // returns false, because handled is set only after DoorOpen returns.
                CErrorLog.writeError("[Door - DoorPhone_Open] - " + exception.Message);
            }
            return handled;
        }
    }
}
