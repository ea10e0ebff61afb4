/*
 * Declares plain enums across the base, condition and action namespaces; they hold only named
 * constants, with no logic of their own.
 */
using System;
using UnityEngine;

namespace StateMachine
{
    public enum DefaultReference { None, Owner, Required }
    /// <summary>
    /// No member has an explicit value, so each is numbered from zero in declared order, and
    /// inserting or reordering members changes those numbers.
    /// </summary>
    public enum ElementType { Int, Float, String, Object, Vector2, Vector3, Bool, Color, SystemObject }
    public enum ReflectionType { Fields, Properties, FieldsAndProperties, Methods }
}

namespace StateMachine.Condition
{
    public enum FloatComparer { Less, Greater, Equal, NotEqual, LessOrEqual, GreaterOrEqual }
}

namespace StateMachine.Action
{
    public enum MessageParameterType { None, Int, Float, String, Object }
}
