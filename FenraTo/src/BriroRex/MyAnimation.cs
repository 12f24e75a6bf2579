/*
 * Builds a one-second eased storyboard that slides the container's stack panel sideways by whole
 * multiples of _ActualWidth, as if three panels sat side by side. Callers set _ActualWidth and
 * _CurrentState before calling AddStoryboard, and the direction together with the current state
 * picks the from and to offsets.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
namespace BriroRex {
    public class MyAnimation {
        Container _container = null;
        private Storyboard _storyboard = null;
        double? _from;
        double? _to;
        public double _ActualWidth;
        public ContainerType _CurrentState;
        public MyAnimation(Container container) {
            this._container = container;
        }
        /// <summary>
        /// Forward shifts one width left. With a width of 400, Menu moves X from 0 to -400 and
        /// Details from -400 to -800. Any other state keeps the _from and _to of the previous call.
        /// </summary>
        void ForwardAnimation() {
            if (_CurrentState == ContainerType.Menu) {
                _from = 0;
                _to = -_ActualWidth;
            } else if (_CurrentState == ContainerType.Details) {
                _from = -_ActualWidth;
                _to = -_ActualWidth * 2;
            }
        }
        /// <summary>
        /// Backward moves right, and LogoutDetails jumps two widths straight back to 0 in one move.
        /// </summary>
        void BackwordAnimation() {
            if (_CurrentState == ContainerType.Menu) {
                _from = -_ActualWidth * 2;
                _to = -_ActualWidth;
            } else if (_CurrentState == ContainerType.LogoutMenu) {
                _from = -_ActualWidth;
                _to = 0;
            } else if (_CurrentState == ContainerType.LogoutDetails) {
                _from = -_ActualWidth * 2;
                _to = 0;
            }
        }

        public Storyboard AddStoryboard(AnimationType animationType) {
            if (animationType == AnimationType.Forward) {
                ForwardAnimation();
            } else {

                BackwordAnimation();
            }

            DoubleAnimation animation = new DoubleAnimation();
            Duration duration = new Duration(TimeSpan.FromSeconds(1.0));
            BackEase ease = new BackEase();
            ease.EasingMode = EasingMode.EaseOut;
            ease.Amplitude = 0.01;


            animation.EasingFunction = ease;
            animation.Duration = duration;
            animation.From = _from;
            animation.To = _to;
            _storyboard = new Storyboard();
            _storyboard.Children.Add(animation);
            _storyboard.Completed += _storyboard_Completed;
            Storyboard.SetTarget(animation, _container._StackPanel);
            // A new TranslateTransform replaces any earlier one, so the path RenderTransform.X
            // resolves and the animation's From value sets where it starts.
            _container._StackPanel.RenderTransform = new TranslateTransform();
            Storyboard.SetTargetProperty(animation, new PropertyPath("RenderTransform.X"));
            return _storyboard;
        }

        private void _storyboard_Completed(object sender, EventArgs e) {
        }
    }
}
