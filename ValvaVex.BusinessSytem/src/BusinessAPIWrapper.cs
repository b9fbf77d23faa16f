/*
 * Returns the newest saved action whose data type code is 1, by searching the shared action store
 * from its end, or null when none matches.
 */
using System.Linq;
using Privevex.Noah.BusinessAPI;
using Action = Privevex.Noah.BusinessAPI.Action;

namespace BRIVAVIK.Common.UIHelper
{
    public class BusinessAPIWrapper
    {
        private const int AudiogramDataTypeCode = 1;

        public static BusinessAPIWrapper Instance { get; } = new BusinessAPIWrapper();

        public Action GetLastAudiogram()
        {
            return ActionStore.Actions.LastOrDefault(action => action.DataType.Code == AudiogramDataTypeCode);
        }
    }
}
