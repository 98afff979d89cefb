/*
 * Holds the two default window show modes as mutable static values, starting as Normal and Dialog,
 * that any caller can reassign for the whole process.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Raise.Presentation;
using Raise.ObjectModel;
using System.Windows.Media.Media3D;
using Raise.Presentation.ViewModel.Specialized;

namespace Raise.Presentation.Controls
{
  public static class ModelWindowShowModeValues
  {
    /// <summary>
    /// This backing field is shared process-wide, so a set through Normal changes what every later
    /// read returns.
    /// </summary>
    static ModelWindowShowMode normal = ModelWindowShowMode.Normal;
    public static ModelWindowShowMode Normal
    {
      get
      {
        ModelWindowShowMode result = normal;
        System.Diagnostics.Contracts.Contract.Ensures(Enum.IsDefined(typeof(ModelWindowShowMode), result));
        return result;
      }
      set
      {
        // The setter declares a precondition that the value is a defined ModelWindowShowMode
        // member, so an integer cast to the enum outside its range violates it.
        System.Diagnostics.Contracts.Contract.Requires(Enum.IsDefined(typeof(ModelWindowShowMode), value));
        normal = value;
      }
    }

    static ModelWindowShowMode dialog = ModelWindowShowMode.Dialog;
    public static ModelWindowShowMode Dialog
    {
      get
      {
        ModelWindowShowMode result = dialog;
        System.Diagnostics.Contracts.Contract.Ensures(Enum.IsDefined(typeof(ModelWindowShowMode), result));
        return result;
      }
      set
      {
        System.Diagnostics.Contracts.Contract.Requires(Enum.IsDefined(typeof(ModelWindowShowMode), value));
        dialog = value;
      }
    }
  }
}
