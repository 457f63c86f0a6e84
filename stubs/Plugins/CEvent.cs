// Stand-in for the EventsPro event library (iOS native plug-in): CEvent, an event carrying its data.
namespace EventsPro
{
    public class CEvent
    {
        public object data;
    }
}
