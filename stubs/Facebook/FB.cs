// Stand-in for the Facebook SDK for Unity (namespace Facebook.Unity). It posts nothing: it logs what it
// was asked to share and answers the callback with a cancelled result.
using System;

namespace Facebook.Unity
{
    public interface IShareResult
    {
        bool Cancelled { get; }
    }// interface IShareResult

    public delegate void FacebookDelegate<T>(T result);

    public static class FB
    {
        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Console.WriteLine("Facebook share (not posted): " + contentTitle + " | " + contentDescription + " | " + contentURL);
            if (callback != null)
            {
                callback(new CancelledShare());
            }
        }// ShareLink()

        class CancelledShare : IShareResult
        {
            public bool Cancelled { get { return true; } }
        }// class CancelledShare
    }// class FB
}// namespace Facebook.Unity
