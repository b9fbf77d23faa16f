// Stand-in for the outside component's audiogram session: it holds what it was made from.
namespace Privevex.Noah.ExternalComponents
{
    public class TAudioSession200
    {
        public int Code { get; private set; }
        public int Format { get; private set; }
        public byte[] PublicData { get; private set; }

        public static TAudioSession200 Create(int code, int format, byte[] publicData)
        {
            return new TAudioSession200 { Code = code, Format = format, PublicData = publicData };
        }
    }
}
