/*
 * Holds one shared ClsLoginState object, created on first access through GetInstance, together
 * with a single read/write flag that starts false and is changed only through its property.
 */
namespace CA.Common
{
    class ClsLoginState
    {
        #region Property

        bool updateFromOldCAversionBelow3 = false;


        #endregion Property
        #region Private data members

        /// <summary>
        /// Lazily filled by GetInstance; every later call returns this same object.
        /// </summary>
        static ClsLoginState m_this = null;

        #endregion // Private data memebers

        #region Public Member Functions

        /// <summary>
        /// Get the instance
        /// </summary>
        /// <returns></returns>
        public static ClsLoginState GetInstance
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new ClsLoginState();
                }
                return m_this;
            }
        }

     
        /// <summary>
        /// Stays false until some caller sets it; the class itself never changes it.
        /// </summary>
        public bool UpdateFromOldCAversionBelow3
        {
            get { return updateFromOldCAversionBelow3; }
            set { updateFromOldCAversionBelow3 = value; }
        }
        #endregion // Public Member Functions       
    }
}
