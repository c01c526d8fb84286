// Stand-in for the Evvavo platform's SDK (Evvavo, Evvavo.Public, Evvavo.PlatformAdapter): the wrapper base, the
// object and its descriptor, the helpers that the generated wrappers call, and the logic editor's attributes.
// The platform itself, its logic editor and its interaction system are not here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Evvavo
{
    /// <summary>The base of the wrappers that the platform makes, with the GameObject, for its visual logic.</summary>
    public abstract class Wrapper
    {
        protected Wrapper(GameObject gameObject)
        {
        }
    }

    /// <summary>Runs the logic's calls so that an exception is logged against the GameObject and goes no further.</summary>
    public static class DebugUtils
    {
        public static T ExecuteFunctionWithTryCatch<T>(Func<T> function, GameObject gameObject)
        {
            try
            {
                return function();
            }
            catch (Exception e)
            {
                Debug.LogError(e, gameObject);
                return default;
            }
        }

        public static void ExecuteActionWithTryCatch(Action action, GameObject gameObject) =>
            ExecuteFunctionWithTryCatch(() => { action(); return 0; }, gameObject);

        /// <summary>Yielding it waits until the routine ends; an exception ends it and is logged.</summary>
        public static IEnumerator StartCoroutineWithTryCatch(IEnumerator routine, GameObject gameObject)
        {
            while (ExecuteFunctionWithTryCatch(routine.MoveNext, gameObject)) yield return routine.Current;
        }
    }

    public static class Validation
    {
        /// <summary>
        /// A value already of the type passes; numbers, strings and enums convert into each other where the
        /// conversion succeeds; anything else fails.
        /// </summary>
        public static bool ValidateAndConvert(object value, Type type, out object converted)
        {
            converted = value;
            if (type.IsInstanceOfType(value)) return true;
            converted = null;
            if (value == null || !Convertible(value.GetType()) || !Convertible(type)) return false;
            try
            {
                converted = !type.IsEnum ? Convert.ChangeType(value, type, CultureInfo.InvariantCulture)
                    : value is string name ? Enum.Parse(type, name)
                    : Enum.ToObject(type, Convert.ChangeType(value, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture));
                return !type.IsEnum || Enum.IsDefined(type, converted);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
                return false;
            }
        }

        private static bool Convertible(Type type) =>
            type.IsEnum || type == typeof(string) || type == typeof(decimal) || (type.IsPrimitive && type != typeof(bool) && type != typeof(char));
    }

    public static class TypeValidationUtils
    {
        public static string GetSetterValidateError(object wrapper, object value, string memberName) =>
            $"{wrapper.GetType().Name}.{memberName}: the value {Describe(value)} can't be set";

        public static string GetMethodValidateError(object wrapper, object value, string methodName, int argumentIndex) =>
            $"{wrapper.GetType().Name}.{methodName}: argument {argumentIndex}, the value {Describe(value)}, is not valid";

        private static string Describe(object value) => value == null ? "null" : $"'{value}' of type {value.GetType().Name}";
    }

    /// <summary>The values that saved logic names by key, such as an enum's members under their full names.</summary>
    public static class DynamicValueDictionary
    {
        private static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static void Set(string key, object value) => Values[key] = value;

        /// <summary>The platform's logic turns a saved key back into its value.</summary>
        public static object Get(string key) => Values[key];
    }

    /// <summary>
    /// A logic editor's name: English first, then its Chinese, Korean and Russian names.
    /// </summary>
    public abstract class LocalizedNameAttribute : Attribute
    {
        protected LocalizedNameAttribute(string name, string zh, string ko, string ru)
        {
            Name = name;
            LocalizedNameZh = zh;
            LocalizedNameKo = ko;
            LocalizedNameRu = ru;
        }

        public string Name { get; set; }
        public string LocalizedNameZh { get; set; }
        public string LocalizedNameKo { get; set; }
        public string LocalizedNameRu { get; set; }
    }

    public sealed class VariableAttribute : LocalizedNameAttribute
    {
        public VariableAttribute(string en = null, string zh = null, string ko = null, string ru = null)
            : base(en, zh, ko, ru)
        {
        }
    }

    public sealed class CheckerAttribute : LocalizedNameAttribute
    {
        public CheckerAttribute(string en = null, string zh = null, string ko = null, string ru = null)
            : base(en, zh, ko, ru)
        {
        }
    }

    public sealed class ActionAttribute : LocalizedNameAttribute
    {
        public ActionAttribute(string en = null, string zh = null, string ko = null, string ru = null)
            : base(en, zh, ko, ru)
        {
        }
    }

    public sealed class LogicEventAttribute : LocalizedNameAttribute
    {
        public LogicEventAttribute(string en = null, string zh = null, string ko = null, string ru = null)
            : base(en, zh, ko, ru)
        {
        }
    }

    public sealed class EventCustomSenderAttribute : LocalizedNameAttribute
    {
        public EventCustomSenderAttribute() : base(null, null, null, null)
        {
        }
    }

    public abstract class GroupAttribute : Attribute
    {
        protected GroupAttribute(string groupName)
        {
            GroupName = groupName;
        }

        public string GroupName { get; set; }
    }

    public sealed class EventGroupAttribute : GroupAttribute
    {
        public EventGroupAttribute(string groupName = null) : base(groupName)
        {
        }
    }

    public sealed class ActionGroupAttribute : GroupAttribute
    {
        public ActionGroupAttribute(string groupName = null) : base(groupName)
        {
        }
    }

    public sealed class CheckerGroupAttribute : GroupAttribute
    {
        public CheckerGroupAttribute(string groupName = null) : base(groupName)
        {
        }
    }

    /// <summary>The type that the logic editor offers for an untyped member or argument.</summary>
    public sealed class SourceTypeContainerAttribute : Attribute
    {
        public SourceTypeContainerAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    public sealed class IgnoreLogicEditorGetterAttribute : Attribute
    {
    }

    public sealed class DoNotGenerateWrapperAttribute : Attribute
    {
    }

    public sealed class ArgsFormatAttribute : Attribute
    {
        public string Format { get; set; }
        public string LocalizedNameZh { get; set; }
        public string LocalizedNameKo { get; set; }
        public string LocalizedNameRu { get; set; }
    }

    public sealed class LogicTooltipAttribute : Attribute
    {
        public string Text { get; set; }
        public string LocalizedTextZh { get; set; }
        public string LocalizedTextKo { get; set; }
        public string LocalizedTextRu { get; set; }
    }
}

namespace Evvavo.Public
{
    /// <summary>An object of one of the platform's types.</summary>
    public class EvvavoObject : MonoBehaviour
    {
    }

    /// <summary>Sits on an object's root; Components are the components that the platform registers by name.</summary>
    public class EvvavoObjectDescriptor : MonoBehaviour
    {
        public List<NamedComponent> Components = new List<NamedComponent>();
    }

    public class NamedComponent
    {
        public string Name;
        public Component Component;
    }

    public class InteractableObjectBehaviour : MonoBehaviour
    {
    }

    public class Unclonable : MonoBehaviour
    {
    }
}

namespace Evvavo.PlatformAdapter
{
    public class UniversalPointableObject : MonoBehaviour
    {
    }
}
