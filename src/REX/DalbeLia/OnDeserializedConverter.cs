using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Reflection;
using System.Runtime.Serialization;

namespace REX.DalbeLia
{
  // Factory that supports types containing deserialization callbacks
  public class OnDeserializedConverterFactory : JsonConverterFactory
  {
    /// <summary>
    /// Only types with an instance method marked OnDeserialized or OnSerializing get the callback
    /// converter; all others use default handling.
    /// </summary>
    public override bool CanConvert(Type typeToConvert)
    {
      // Check if the type has deserialization callbacks
      foreach (var method in typeToConvert.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
      {
        if (method.GetCustomAttribute<OnDeserializedAttribute>() != null ||
            method.GetCustomAttribute<OnSerializingAttribute>() != null)
        {
          return true;
        }
      }
      return false;
    }

    public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
    {
      // One closed generic converter per target type, since JsonConverter<T> is bound to a single
      // T.
      var converterType = typeof(OnDeserializedConverter<>).MakeGenericType(typeToConvert);
      return (JsonConverter)Activator.CreateInstance(converterType);
    }
  }

  // Converter that invokes deserialization callbacks
  public class OnDeserializedConverter<T> : JsonConverter<T>
  {
    // Behaves like the outer factory but declines T itself, so the inner call cannot loop here.
    private sealed class ExcludingFactory : OnDeserializedConverterFactory
    {
      public override bool CanConvert(Type typeToConvert)
      {
        return typeToConvert != typeof(T) && base.CanConvert(typeToConvert);
      }
    }

    /// <summary>
    /// Deserializes with default rules, then runs OnDeserialized methods so they see fully
    /// populated fields.
    /// </summary>
    public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
      // Create a new options without this converter to avoid infinite recursion
      var newOptions = new JsonSerializerOptions(options);

      // Swap this converter factory for one that skips only T, avoiding infinite recursion
      for (int i = newOptions.Converters.Count - 1; i >= 0; i--)
      {
        // Nested types keep their callbacks; leaving the original factory in place would route
        // the inner call back here without end.
        if (newOptions.Converters[i] is OnDeserializedConverterFactory)
        {
          newOptions.Converters[i] = new ExcludingFactory();
        }
      }

      // Deserialize using default behavior
      T result = JsonSerializer.Deserialize<T>(ref reader, newOptions);

      // Invoke OnDeserialized callbacks after deserialization is complete
      if (result != null)
      {
        // A JSON null yields no object, so callbacks are skipped.
        InvokeOnDeserializedMethods(result);
      }

      return result;
    }

    /// <summary>
    /// Runs OnSerializing methods first so their changes to fields are written out.
    /// </summary>
    public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
    {
      // Invoke OnSerializing callbacks before serialization
      if (value != null)
      {
        InvokeOnSerializingMethods(value);
      }

      // Create a new options without this converter to avoid infinite recursion
      var newOptions = new JsonSerializerOptions(options);

      // Remove this converter factory to avoid infinite recursion
      for (int i = newOptions.Converters.Count - 1; i >= 0; i--)
      {
        if (newOptions.Converters[i] is OnDeserializedConverterFactory)
        {
          newOptions.Converters.RemoveAt(i);
        }
      }

      // Serialize using default behavior
      JsonSerializer.Serialize(writer, value, newOptions);
    }

    /// <summary>
    /// Methods are looked up on the runtime type, so callbacks of a derived class also run when T
    /// is a base type.
    /// </summary>
    private void InvokeOnSerializingMethods(T obj)
    {
      var methods = obj.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

      foreach (var method in methods)
      {
        if (method.GetCustomAttribute<OnSerializingAttribute>() != null)
        {
          var parameters = method.GetParameters();
          if (parameters.Length == 0)
          {
            method.Invoke(obj, null);
          }
          else if (parameters.Length == 1 && parameters[0].ParameterType == typeof(StreamingContext))
          {
            // Only a no-argument signature or a single StreamingContext parameter is invoked;
            // other signatures are silently ignored. The context passed is a default value.
            method.Invoke(obj, [new StreamingContext()]);
          }
        }
      }
    }

    private void InvokeOnDeserializedMethods(T obj)
    {
      var methods = obj.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

      foreach (var method in methods)
      {
        if (method.GetCustomAttribute<OnDeserializedAttribute>() != null)
        {
          var parameters = method.GetParameters();
          if (parameters.Length == 0)
          {
            method.Invoke(obj, null);
          }
          else if (parameters.Length == 1 && parameters[0].ParameterType == typeof(StreamingContext))
          {
            method.Invoke(obj, [new StreamingContext()]);
          }
        }
      }
    }
  }

}
