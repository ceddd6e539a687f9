/*
 * Supports property-change notification. CreateArgs turns a property lambda into reusable event
 * args, and NotifyIfDifferent stores a new value and raises those args only when it differs.
 */
namespace JalvaDor.OMS.Common
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Reflection;

    public static class ObservableHelper
    {
        public static PropertyChangedEventArgs CreateArgs<T>( Expression<Func<T,object>> propertyExpression )
        {
            var lambda = (LambdaExpression)propertyExpression;
            // Value-type properties are boxed to object, which wraps the member access in a
            // Convert node; any other kind of lambda body throws InvalidCastException.
            var memberExpression = lambda.Body is UnaryExpression ?
                (MemberExpression)((UnaryExpression)lambda.Body).Operand :
                (MemberExpression)lambda.Body;

            MemberInfo memberInfo = memberExpression.Member;

            return new PropertyChangedEventArgs(memberInfo.Name);
        }

        public static void NotifyIfDifferent<T>(ref T oldValue, T newValue, Action<PropertyChangedEventArgs> eventChanged, PropertyChangedEventArgs args)
        {
            if (Equals(oldValue, newValue))
            {
                return;
            }

            oldValue = newValue;
            eventChanged(args);
        }
    }
}
