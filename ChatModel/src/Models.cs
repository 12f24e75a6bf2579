/*
 * Defines observable chat data: Person and Users raise PropertyChanged from their setters so bound
 * views can refresh, while ChatEventArgs bundles one chat event with its MessageType, sender,
 * recipient, text and image bytes. Each setter compares the new value with the stored one and
 * returns early when they are equal, so listeners hear only real changes.
 */
using System;

using System.Windows.Media.Imaging;
using System.ComponentModel;


namespace ChatModel
{
    public class Person : INotifyPropertyChanged
    {
        #region Fields

        private string _PersonName;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public Properties

        public string PersonName
        {
            get
            {
                return _PersonName;
            }
            set 
            {
                // Equal values, including null assigned over null, return here before the field is
                // written, so no change event fires for a no-op assignment.
                if (_PersonName == value)
                {
                    return;
                }

                _PersonName = value;

                // The setter raises the event itself rather than going through OnPropertyChanged,
                // and only when at least one handler is attached.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("PersonName"));
            }
        }



        /// <summary>
        /// 属性变更通知
        /// </summary>
        protected void OnPropertyChanged(string propValue)
        {
            // Copying the delegate to a local means the null check and the call use the same
            // handler list even if a subscriber detaches in between.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propValue));
            }
        }

        #endregion
    }

    /// <summary>
    /// 聊天事件类型
    /// </summary>
    public enum MessageType
    {
        Receive, //信息
        UserEnter, //用户进入
        UserLeave, //用户离开
        ReceiveWhisper, //接受私聊
        ImageChanged, //头像更改
    }

    /// <summary>
    /// 包含当前事件类型的聊天消息参数类
    /// </summary>
    public class ChatEventArgs : EventArgs
    {
        public MessageType msgType;
        public Person person;
        public string message;
        public string To;
        public string From;
        /// <summary>
        /// Holds the image as raw bytes, unlike Users.UserImage, which holds a decoded
        /// BitmapSource.
        /// </summary>
        public byte[] Image;
    }

    /// <summary>
    /// 用户
    /// </summary>
    public class Users : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;


        #region Fields

        private BitmapSource _UserImage;
        private string _UserName;

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set
            {
                if (_UserName == value)
                {
                    return;
                }
                _UserName = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("UserName"));
            }
        }
        /// <summary>
        /// 用户显示的头像
        /// </summary>
        public BitmapSource UserImage
        {
            get
            {
                return _UserImage;
            }
            set
            {
                // BitmapSource uses reference equality here, so a different instance with
                // identical pixels still counts as a change and raises UserImage.
                if (_UserImage == value)
                {
                    return;
                }
                _UserImage = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("UserImage"));
            }
        }
        #endregion
    }
}
