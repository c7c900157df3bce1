/*
 * Loads message code records for a view. Each call creates a new MessageCodesDAO and returns its
 * result: every code, the codes for one event type, or the codes matching a name query. None of
 * the methods sets the MessageCodes property.
 */
using System.Collections.Generic;
using winreg.Helpers.ApiModel;
using System.Collections.ObjectModel;
using winreg.Helpers.DAO;

namespace winreg.ViewModel
{
    class MessageCodesViewModel
    {
        public ObservableCollection<MessageCodesData> MessageCodes { get; set; }

        public ObservableCollection<MessageCodesData> LoadCRHZMessageCodes()
        {
            var MessageCodesDAO = new MessageCodesDAO();
            ObservableCollection<MessageCodesData> data = new ObservableCollection<MessageCodesData>();
            data = MessageCodesDAO.getAllMessageCodesData();
            return data;
        }
        /// <summary>
        /// The type string goes to the DAO as given. Unlike MoveNames in IndRegisterViewModel, no
        /// display name such as "Prísun" is mapped to a code here.
        /// </summary>
        public ObservableCollection<MessageCodesData> LoadCRHZMessageCodesByType(string TypUdalosti)
        {
            var MessageCodesDAO = new MessageCodesDAO();
            ObservableCollection<MessageCodesData> data = new ObservableCollection<MessageCodesData>();
            data = MessageCodesDAO.getAllMessageCodesDataByType(TypUdalosti);
            return data;
        }

        /// <summary>
        /// The query text is passed through, and the DAO decides how names match.
        /// </summary>
        public IEnumerable<MessageCodesData> SearchMessageCodesDataByName(string queryText)
        {
            var MessageCodesDAO = new MessageCodesDAO();
            List<MessageCodesData> data = new List<MessageCodesData>();
            data = MessageCodesDAO.searchMessageCodesDataByName(queryText);
            return data;
        }
    }
}
