/*
 * Turns a MagnifyingAdorner on or off over its own content and sets it up from dependency
 * properties. The defaults are a scaling factor of 3, a maximum of 4 and a 250 by 250 container.
 * Only Magnify has a change callback. ScalingFactor, the size and the template are copied into a
 * new adorner each time it is rebuilt, so later changes to them take effect only at the next
 * rebuild. A rebuild happens when Magnify becomes true, or when the control becomes visible while
 * Magnify is true. When the control becomes visible while Magnify is false, any existing adorner
 * is deactivated and removed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using TorleTec.Adorners;

namespace TorleTec.Controls.Magnifier
{
  [ContentProperty("Content")]
  public class Magnifier : ContentControl
  {
    public static readonly DependencyProperty MagnifyProperty = DependencyProperty.Register(
                                                                    "Magnify", typeof(bool), typeof(Magnifier),
                                                                    new UIPropertyMetadata(false, MagnifyPropertyChanged));

    public static readonly DependencyProperty ScalingFactorProperty = DependencyProperty.Register(
                                                                          "ScalingFactor", typeof(int), typeof(Magnifier),
                                                                          new UIPropertyMetadata(3));

    public static readonly DependencyProperty MaxScalingFactorProperty =
      DependencyProperty.Register("MaxScalingProperty", typeof(int), typeof(Magnifier), new UIPropertyMetadata(4));

    public static readonly DependencyProperty MagnifierTemplateProperty =
      DependencyProperty.Register("MagnifierTemplate", typeof(ControlTemplate), typeof(Magnifier));

    public static readonly DependencyProperty MagnifierWidthProperty =
      DependencyProperty.Register("MagnifierWidth", typeof(int), typeof(Magnifier), new UIPropertyMetadata(250));

    public static readonly DependencyProperty MagnifierHeightProperty =
      DependencyProperty.Register("MagnifierHeight", typeof(int), typeof(Magnifier), new UIPropertyMetadata(250));

    private MagnifyingAdorner m_magnifier;

    /// <summary>
    /// A new value that is not a bool is treated as false.
    /// </summary>
    private static void MagnifyPropertyChanged(DependencyObject dependencyObject,
                                               DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
      Magnifier magnifier = dependencyObject as Magnifier;
      var magnify = dependencyPropertyChangedEventArgs.NewValue as bool?;
      ApplyMagnifier(magnifier, magnify != null && magnify.Value);
    }

    /// <summary>
    /// Points the default style key at this type, so the style for Magnifier is looked up instead
    /// of the one for ContentControl.
    /// </summary>
    static Magnifier()
    {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(Magnifier), new FrameworkPropertyMetadata(typeof(Magnifier)));
    }


    public Magnifier()
    {
      IsVisibleChanged += Magnifier_IsVisibleChanged;
    }

    /// <summary>
    /// Only becoming visible triggers work, because the adorner layer may not have existed when
    /// Magnify was first set. Becoming hidden leaves the adorner in place.
    /// </summary>
    private void Magnifier_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      var isVisible = (bool?) e.NewValue;
      if (isVisible.HasValue && isVisible.Value)
      {
        ApplyMagnifier(this, Magnify);
      }
    }

    /// <summary>
    /// Does nothing when the control has no adorner layer yet, for example before it joins a visual
    /// tree. Enabling always discards any current adorner and builds a new one, so two are never in
    /// the layer together. Prepare runs before the adorner is added, and Activated is set only once
    /// it is in the layer.
    /// </summary>
    private static void ApplyMagnifier(Magnifier magnifier, bool magnify)
    {
      if (magnifier != null)
      {
        AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(magnifier);

        if (adornerLayer != null)
        {
          if (magnify)
          {
            if (magnifier.m_magnifier != null)
            {
              magnifier.m_magnifier.Activated = false;
              adornerLayer.Remove(magnifier.m_magnifier);
            }
            // Settings are copied at this point, as plain values and not bindings.
            magnifier.m_magnifier = new MagnifyingAdorner(magnifier)
                            {
                              MagnifierTemplate = magnifier.MagnifierTemplate,
                              ContainerSize = new Size(magnifier.MagnifierWidth, magnifier.MagnifierHeight),
                              ScalingFactor = magnifier.ScalingFactor,
                              MaxScalingFactor = magnifier.MaxScalingFactor,
                            };
            magnifier.m_magnifier.Prepare();
            adornerLayer.Add(magnifier.m_magnifier);
            magnifier.m_magnifier.Activated = magnify;
          }
          else if (magnifier.m_magnifier != null)
          {
            magnifier.m_magnifier.Activated = magnify;
            adornerLayer.Remove(magnifier.m_magnifier);
          }
        }
      }
    }

    public bool Magnify
    {
      get { return (bool) GetValue(MagnifyProperty); }
      set { SetValue(MagnifyProperty, value); }
    }

    public int ScalingFactor
    {
      get { return (int) GetValue(ScalingFactorProperty); }
      set { SetValue(ScalingFactorProperty, value); }
    }

    public int MaxScalingFactor
    {
      get { return (int) GetValue(MaxScalingFactorProperty); }
      set { SetValue(MaxScalingFactorProperty, value); }
    }

    public ControlTemplate MagnifierTemplate
    {
      get { return (ControlTemplate) GetValue(MagnifierTemplateProperty); }
      set { SetValue(MagnifierTemplateProperty, value); }
    }

    public int MagnifierWidth
    {
      get { return (int) GetValue(MagnifierWidthProperty); }
      set { SetValue(MagnifierWidthProperty, value); }
    }

    public int MagnifierHeight
    {
      get { return (int) GetValue(MagnifierHeightProperty); }
      set { SetValue(MagnifierHeightProperty, value); }
    }
  }
}
