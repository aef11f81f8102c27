namespace AutoClick
{
    /// <summary>
    /// An entry of SendKeyForm's key list: the key's friendly name, shown, and its code.
    /// </summary>
    public class SendKeyItem
    {
        private string m_name;
        private uint m_key;

        public SendKeyItem(string name, uint key)
        {
            m_name = name;
            m_key = key;
        }

        /// <summary>
        /// The stored code is cast as it is, with no check that it is a defined eSendKey value.
        /// </summary>
        public SendKeyAction.eSendKey GetKey()
        {
            return (SendKeyAction.eSendKey)m_key;
        }

        /// <summary>
        /// The key list shows each item through ToString, so the name is its visible text.
        /// </summary>
        public override string ToString()
        {
            return m_name;
        }
    }
}
