// Stand-in for the Countly analytics SDK: the service object that Analytics holds. It sends
// nothing; no member of it is called.
public class Countly
{
}
