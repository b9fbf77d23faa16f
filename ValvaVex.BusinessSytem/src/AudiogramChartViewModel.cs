/*
 * Exposes the most recent audiogram from the business API wrapper as a bindable property and
 * notifies listeners when it is assigned. The constructor loads it at once, and calling
 * SetLatestAudiogram again refreshes it.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Privevex.Noah.BusinessAPI;
using Privevex.Noah.ExternalComponents;
using BRIVAVIK.Common.UIHelper;
using Action = Privevex.Noah.BusinessAPI.Action;

namespace ValvaVex.BusinessSytem
{
    public class AudiogramChartViewModel: INotifyPropertyChanged
    {
        private TAudioSession200 _latestTAudioSession200;

        private const int AudiogramDataTypeCode = 1;
        
        public AudiogramChartViewModel()
        {
            SetLatestAudiogram();
        }

        public TAudioSession200 LatestAudiogramActionTAudioSession200 
        {
            get
            {
                return _latestTAudioSession200;
            }
            set
            {
                if (_latestTAudioSession200 != value)
                {
                    _latestTAudioSession200 = value;
                }

                // Raised on every assignment, even when the value is unchanged, so each refresh
                // notifies bound listeners.
                OnPropertyChanged();
            }
        }

        public void SetLatestAudiogram()
        {
            Action latestAudiogram = BusinessAPIWrapper.Instance.GetLastAudiogram();
                
            if( latestAudiogram != null)
            {
                // The session object is built from the action's data type code, format and public
                // data.
                LatestAudiogramActionTAudioSession200 = TAudioSession200.Create(latestAudiogram.DataType.Code, latestAudiogram.DataType.Format, latestAudiogram.PublicData);
            }
            else
            {
                // With no audiogram found, the property is cleared to null rather than keeping a
                // stale session.
                LatestAudiogramActionTAudioSession200 = null;
            }    
        }

        // Declare the event necessary to implement the INotifyPropertyChanged member
        public event PropertyChangedEventHandler PropertyChanged;

        // Declare the helper method to raise the event
        // in order to allow us to specify the name of the property.
        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            // Copying to a local keeps the null check and the invocation on the same delegate.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
