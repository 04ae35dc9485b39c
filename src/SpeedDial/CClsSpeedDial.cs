/*
 * Holds one shared speed dial busy flag, reached through GetInstance, which creates the single
 * object on its first call.
 */
namespace CA.SpeedDial
{
    class CClsSpeedDial
    {
        #region Private Members
        private static CClsSpeedDial m_this = null;
        #endregion

        #region Public Members
        public bool m_IsBusy = false;
        #endregion

        #region Public Methods
        public static CClsSpeedDial GetInstance()
        {
            if (m_this == null)
            {
                m_this = new CClsSpeedDial();
            }
            return m_this;
        }

        /// <summary>
        /// Passing true, meaning closing, clears m_IsBusy, and passing false sets it.
        /// </summary>
        public void SetSpeedDialFlag( bool bIsClose)
        {
            if (bIsClose)
            {
                m_IsBusy = false;
            }
            else
            {
                m_IsBusy = true;
            }
        }
        #endregion
    }
}
