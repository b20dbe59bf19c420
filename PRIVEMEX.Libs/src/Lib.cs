using PRIVEMEX.Data.Libs;
using PRIVEMEX.Data.Libs.Extensions;
using System;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;

namespace PRIVEMEX.Libs;

public static class Lib
{
  public const int MaxToShow = 250;
  public const int MaxToShowDonorMatching = 500;
  public const int PanEvalsQuesK = 1;            // 1 = President
  public const int LeadershipSurveyK = 1;        // 1= Transgender, 2 = Age
  public const int LeadershipSurveyRaceK = 1;    // 1 = All races
  public const string JavascriptNewBrowserWindow = @"javascript:open('{0}'); void(0);";

  // Warning: If debugging on a local machine, the version will not go thru so the build date won't be correct.
  // Actually. This might be off? Especially if someone changes their computer's clock
  public static string ProgVersion { get; private set; }
  public static string DateTimeYearFirst { get; private set; } = "yyyy-MM-dd HH:mm";
  static Lib()
  {
    // The version string is the assembly file's last-write time, read once when the class is first
    // used.
    ProgVersion = File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToString(DateTimeYearFirst);
  }

  /// <summary>
  /// Returns true as soon as one value is non-null and is not a blank string; non-string values
  /// such as 0 count as data.
  /// </summary>
  public static bool HasData(params object[] vals)
  {
    foreach (var d in vals)
    {
      if (d != null)
      {
        if (d.GetType() != typeof(string) || !string.IsNullOrWhiteSpace(d as string))
        {
          return true;
        }
      }
    }
    return false;
  }

  /// <summary>
  /// Given template<T>() => T.FieldName field key, returns the field name
  /// http://stackoverflow.com/questions/671968/retrieving-property-name-from-lambda-expression
  /// </summary>
  public static string GetPropertyName<T>(Expression<Func<T>> propertyLambda)
  {
    // Only a plain member access works; a lambda with a boxing conversion, such as a value-type
    // property typed as object, is rejected.
    MemberExpression? member = propertyLambda.Body as MemberExpression;
    if (member == null)
    {
      throw new ArgumentException("You must pass a lambda of the form: '() => Class.Property' or '() => object.Property'");
    }
    return member.Member.Name;
  }

  public static string GetPropertyValue<T>(T obj, string propertyName) where T : class
  {
    try
    {
      // A missing property throws here and is wrapped below with the property name and object
      // type.
      string r = typeof(T).GetProperty(propertyName)!.GetValue(obj).ToStringOrEmpty();
      return string.IsNullOrWhiteSpace(r) ? "(Not Available)" : r;
    }
    catch (Exception ex) { throw new Exception($"ERROR. Please report the following tech info: In GetPropertyValue() name={propertyName} for {obj.GetType()}", ex); }
  }

  public static string YesNo(bool? b)
  {
    // Null throws rather than returning "No".
    return (bool)b! ? "Yes" : "No";
  }

  public static string ChangesBy(string email, string changes)
  {
    // The time is taken from DateTimeUtil.CTNow, not DateTime.Now. email and changes are inserted
    // into the HTML without encoding.
    return string.Format("<b>{0:yyyy-MM-dd HH:mm} {1}:</b> {2}<br>", DateTimeUtil.CTNow(), email, changes);
  }
}
