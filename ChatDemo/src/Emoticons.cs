/*
 * Builds lookup tables that map a numeric ID to an emoticon entry. Each entry holds a text tag and
 * image data loaded from resources packed in the ChatDemo assembly. An instance works both as one
 * entry and as the builder: FillDictionary or FillDictionary1 creates fresh entries and adds them
 * to the instance's own dictionary, keyed by their ImageID. It then returns that same dictionary
 * object. The two fill methods use different image sets and tags and set different members, so
 * callers should read only the members the chosen method sets. An instance can be filled only
 * once, because a second fill call reaches keys that are already present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ChatDemo
{
    public class Emoticons
    {
        /// <summary>
        /// Set only by FillDictionary1; entries from FillDictionary leave it null.
        /// </summary>
        ImageSource _ImgSource;
        /// <summary>
        /// Set by both fill methods to a resource stream that is opened when the entry is built;
        /// the stream goes to the caller with the entry, and this class never closes or rewinds it.
        /// </summary>
        Stream _ImageStream;
        /// <summary>
        /// Set only by FillDictionary; entries from FillDictionary1 leave it null.
        /// </summary>
        string _Uri;
        /// <summary>
        /// Text sequence that stands for the image. The two sets give some of the same tags
        /// different IDs: ":(" is 5 in FillDictionary but 8 in FillDictionary1.
        /// </summary>
        string _Tag;
        int _ImageID;

        /// <summary>
        /// Both fill methods add to this one dictionary and return it by reference, so the caller
        /// and this instance share the same object.
        /// </summary>
        Dictionary<int, Emoticons> EmoticonsDir = new Dictionary<int, Emoticons>();

        public int ImageID 
        {
            get { return _ImageID; }
            set { _ImageID = value; }
        }

        public string Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        public string uri
        {
            get { return _Uri; }
            set { _Uri = value; }
        }

        public Stream ImageStream 
        {   
            get
            {
                return _ImageStream;
            }
            set
            {
                _ImageStream = value;
            }
        
        }

        public ImageSource imgSource
        {
            get
            {
                return _ImgSource;
            }
            set
            {
                _ImgSource = value;
            }
        }

        /// <summary>
        /// Resolves the path as a relative pack URI, in which "/ChatDemo;component/..." names a
        /// resource compiled into the ChatDemo assembly, and returns that resource's stream.
        /// </summary>
        Stream getImageStream(string FileURI)
        {
            Uri uri = new Uri(FileURI, UriKind.Relative);
            StreamResourceInfo tmpSourceFile = Application.GetResourceStream(uri);

            return tmpSourceFile.Stream;
        }

        /// <summary>
        /// Wraps the relative resource URI in a BitmapImage, which the entry stores as imgSource.
        /// </summary>
        ImageSource getImageSource(string FileURI)
        {

            Image img = new Image();
            img.Height = 24;
            img.Width = 24;
            var src = new BitmapImage(new Uri(FileURI, UriKind.Relative));
            img.Source = src;

            return src;
        }
        
        /// <summary>
        /// Builds the nine-entry set from the Icons folder, keyed 1 to 9, and fills uri and
        /// ImageStream. Every image stream is opened here, up front, rather than when an entry is
        /// shown. Calling this after either fill method on the same instance throws
        /// ArgumentException at the first Add, because key 1 is already present.
        /// </summary>
        public Dictionary<int, Emoticons> FillDictionary()
        {
            Emoticons em = new Emoticons { ImageID = 1, Tag = ":)", uri = "/ChatDemo;component/Icons/haha.png", ImageStream = getImageStream("/ChatDemo;component/Icons/haha.png") };
            // Each key is written to match the entry's ImageID, so a lookup by key and a read of
            // ImageID agree.
            EmoticonsDir.Add(1, em);

            em = new Emoticons { ImageID = 2, Tag = ":P", uri = "/ChatDemo;component/Icons/beauty.png", ImageStream = getImageStream("/ChatDemo;component/Icons/beauty.png") };
            EmoticonsDir.Add(2, em);

            em = new Emoticons { ImageID = 3, Tag = "(;-;)", uri = "/ChatDemo;component/Icons/crying.png", ImageStream = getImageStream("/ChatDemo;component/Icons/crying.png") };
            EmoticonsDir.Add(3, em);

            em = new Emoticons { ImageID = 4, Tag = ":@", uri = "/ChatDemo;component/Icons/hellboy.png", ImageStream = getImageStream("/ChatDemo;component/Icons/hellboy.png") };
            EmoticonsDir.Add(4, em);

            em = new Emoticons { ImageID = 5, Tag = ":(", uri = "/ChatDemo;component/Icons/sad.png", ImageStream = getImageStream("/ChatDemo;component/Icons/sad.png") };
            EmoticonsDir.Add(5, em);

            em = new Emoticons { ImageID = 6, Tag = "(=_=)", uri = "/ChatDemo;component/Icons/tire.png", ImageStream = getImageStream("/ChatDemo;component/Icons/tire.png") };
            EmoticonsDir.Add(6, em);

            em = new Emoticons { ImageID = 7, Tag = "(^O^)", uri = "/ChatDemo;component/Icons/bigsmile.png", ImageStream = getImageStream("/ChatDemo;component/Icons/bigsmile.png") };
            EmoticonsDir.Add(7, em);

            em = new Emoticons { ImageID = 8, Tag = "(?_?)", uri = "/ChatDemo;component/Icons/confuse.png", ImageStream = getImageStream("/ChatDemo;component/Icons/confuse.png") };
            EmoticonsDir.Add(8, em);

            em = new Emoticons { ImageID = 9, Tag = "(~_~)", uri = "/ChatDemo;component/Icons/embarrassed.png", ImageStream = getImageStream("/ChatDemo;component/Icons/embarrassed.png") };
            EmoticonsDir.Add(9, em);

            return EmoticonsDir;
         }

        /// <summary>
        /// Builds the twelve-entry set from Icons/Images, keyed 1 to 12, and fills imgSource and
        /// ImageStream but leaves uri null. It shares EmoticonsDir with FillDictionary, so only one
        /// of the two can run on a given instance.
        /// </summary>
        public Dictionary<int, Emoticons> FillDictionary1()
        {
            Emoticons em = new Emoticons { ImageID = 1, Tag = ":@", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Angry.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Angry.png") };
            EmoticonsDir.Add(1, em);

            em = new Emoticons { ImageID = 2, Tag = "(?_?)", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Confused.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Confused.png") };
            EmoticonsDir.Add(2, em);

            em = new Emoticons { ImageID = 3, Tag = "|-O", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Cool.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Cool.png") };
            EmoticonsDir.Add(3, em);

            em = new Emoticons { ImageID = 4, Tag = "(;-;)", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Cry.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Cry.png") };
            EmoticonsDir.Add(4, em);

            em = new Emoticons { ImageID = 5, Tag = ">:)", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Devil.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Devil.png") };
            EmoticonsDir.Add(5, em);

            em = new Emoticons { ImageID = 6, Tag = "(^o^)", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Happy.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Happy.png") };
            EmoticonsDir.Add(6, em);

            em = new Emoticons { ImageID = 7, Tag = "<3", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Love.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Love.png") };
            EmoticonsDir.Add(7, em);

            em = new Emoticons { ImageID = 8, Tag = ":(", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Sad.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Sad.png") };
            EmoticonsDir.Add(8, em);

            em = new Emoticons { ImageID = 9, Tag = "(-_-)zzz", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Sleepy.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Sleepy.png") };
            EmoticonsDir.Add(9, em);

            em = new Emoticons { ImageID = 10, Tag = ":)", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Smile.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Smile.png") };
            EmoticonsDir.Add(10, em);

            em = new Emoticons { ImageID = 11, Tag = "°o°", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Surprised.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Surprised.png") };
            EmoticonsDir.Add(11, em);

            em = new Emoticons { ImageID = 12, Tag = ";)", imgSource = getImageSource("/ChatDemo;component/Icons/Images/Wink.png"), ImageStream = getImageStream("/ChatDemo;component/Icons/Images/Wink.png") };
            EmoticonsDir.Add(12, em);

            return EmoticonsDir;
        }
    }
}
