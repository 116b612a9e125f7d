/*
 * Decides whether two document field values hold the same data. The public Equals rejects null
 * mismatches and differing runtime types, then hands off to a private overload for the concrete
 * field kind, and each of those compares that kind's properties through the scalar overloads
 * below. String properties match ignoring case, so "Yes" and "yes" count as equal, while dates,
 * numbers and flags must match exactly. Overload resolution picks the comparer by each property's
 * static type, and a property type matching none of these overloads falls to the inherited
 * object.Equals(object, object).
 */
using System;
using EntityField = www.ralrador.com.MoDel.Entities.FieldValueBase2;
using EntityFieldNote = www.ralrador.com.MoDel.Entities.NoteFieldValue2;
using EntityFieldDate = www.ralrador.com.MoDel.Entities.DateTimeFieldValue2;
using EntityFieldText = www.ralrador.com.MoDel.Entities.StringFieldValue2;
using EntityFieldBool = www.ralrador.com.MoDel.Entities.BoolFieldValue2;
using EntityFieldEmail = www.ralrador.com.MoDel.Entities.EmailFieldValue2;
using EntityFieldDamage = www.ralrador.com.MoDel.Entities.DamageFieldValue2;
using EntityFieldPicture = www.ralrador.com.MoDel.Entities.PictureFieldValue2;
using EntityFieldSignature = www.ralrador.com.MoDel.Entities.SignatureFieldValue2;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Helpers
{
    internal class DocumentFieldComparer
    {
        public static bool Equals(EntityField field1, EntityField field2)
        {
            if (field1 == null && field2 == null)
                return true;
            if (field1 == null && field2 != null)
                return false;
            if (field1 != null && field2 == null)
                return false;
            // Requiring the exact same runtime type is what lets every cast of field2 below
            // succeed, so a base-typed field and a derived-typed field are never equal here.
            if (field1.GetType() != field2.GetType())
                return false;

            // The first matching type test wins, and each `is` test also accepts subclasses, so
            // the order of these checks decides which comparer handles a type that derives from
            // one of the listed ones.
            if (field1 is EntityFieldNote)
                return Equals((EntityFieldNote)field1, (EntityFieldNote)field2);
            if (field1 is EntityFieldText)
                return Equals((EntityFieldText)field1, (EntityFieldText)field2);
            if (field1 is EntityFieldBool)
                return Equals((EntityFieldBool)field1, (EntityFieldBool)field2);
            if (field1 is EntityFieldDamage)
                return Equals((EntityFieldDamage)field1, (EntityFieldDamage)field2);
            if (field1 is EntityFieldDate)
                return Equals((EntityFieldDate)field1, (EntityFieldDate)field2);
            if (field1 is EntityFieldEmail)
                return Equals((EntityFieldEmail)field1, (EntityFieldEmail)field2);
            if (field1 is EntityFieldPicture)
                return Equals((EntityFieldPicture)field1, (EntityFieldPicture)field2);
            if (field1 is EntityFieldSignature)
                return Equals((EntityFieldSignature)field1, (EntityFieldSignature)field2);

            // Field kinds not listed above are reported unequal even when both arguments are the
            // same instance.
            return false;
        }

        private static bool Equals(string field1, string field2)
        {
            if (field1 == null && field2 == null)
                return true;
            if (field1 == null && field2 != null)
                return false;
            if (field1 != null && field2 == null)
                return false;

            // The comparison is ordinal with case ignored, so "ABC" equals "abc" but no culture
            // rules apply, and an empty string equals only another empty string.
            return field1.Equals(field2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// DateTime equality compares ticks only, so two values with the same ticks but a different
        /// Kind count as equal.
        /// </summary>
        private static bool Equals(DateTime field1, DateTime field2)
        {
            return field1.Equals(field2);
        }

        private static bool Equals(long field1, long field2)
        {
            return field1.Equals(field2);
        }

        private static bool Equals(int field1, int field2)
        {
            return field1.Equals(field2);
        }

        private static bool Equals(float field1, float field2)
        {
            return field1.Equals(field2);
        }

        /// <summary>
        /// Both the wall-clock DateTime and OffsetMinutes must match, so the same instant recorded
        /// as 10:00 at +60 and as 09:00 at 0 counts as different.
        /// </summary>
        private static bool Equals(DateTimeLocal field1, DateTimeLocal field2)
        {
            return Equals(field1.DateTime, field2.DateTime)
                    && Equals(field1.OffsetMinutes, field2.OffsetMinutes);
        }

        private static bool Equals(RecordedDriverDetailsShown field1, RecordedDriverDetailsShown field2)
        {
            return field1.Equals(field2);
        }

        private static bool Equals(EntityFieldText field1, EntityFieldText field2)
        {
            return Equals(field1.Value, field2.Value);
        }

        /// <summary>
        /// The checks run in order and stop at the first mismatch, so the same note text saved
        /// under another form, section, user or capture date is not equal.
        /// </summary>
        private static bool Equals(EntityFieldNote field1, EntityFieldNote field2)
        {
            if (!Equals(field1.Value, field2.Value))
                return false;

            if (!Equals(field1.FormName, field2.FormName))
                return false;

            if (!Equals(field1.SectionName, field2.SectionName))
                return false;

            if (!Equals(field1.UserName, field2.UserName))
                return false;

            return Equals(field1.CaptureDate, field2.CaptureDate);
        }

        private static bool Equals(EntityFieldBool field1, EntityFieldBool field2)
        {
            return field1.Value == field2.Value;
        }

        private static bool Equals(EntityFieldDate field1, EntityFieldDate field2)
        {
            return Equals(field1.Value, field2.Value)
                && Equals(field1.Offset, field2.Offset);
        }

        /// <summary>
        /// A damage matches only when the copy flag, every identifier and both position coordinates
        /// agree, and the positions are compared exactly, with no tolerance.
        /// </summary>
        private static bool Equals(EntityFieldDamage field1, EntityFieldDamage field2)
        {
            return field1.IsCopy == field2.IsCopy
                && Equals(field1.DamageId, field2.DamageId)
                && Equals(field1.DamagePrototypeId, field2.DamagePrototypeId)
                && Equals(field1.FlatCarId, field2.FlatCarId)
                && Equals(field1.FlatCarPartId, field2.FlatCarPartId)
                && Equals(field1.FlatCarRegionId, field2.FlatCarRegionId)
                && Equals(field1.PositionX, field2.PositionX)
                && Equals(field1.PositionY, field2.PositionY);
        }

        /// <summary>
        /// All nine properties must agree, including the read-only flag and the CRC, which are
        /// compared with == rather than through the overloads.
        /// </summary>
        private static bool Equals(EntityFieldPicture field1, EntityFieldPicture field2)
        {
            return field1.IsReadOnly == field2.IsReadOnly
                && field1.CRC == field2.CRC
                && Equals(field1.CaptureDate, field2.CaptureDate)
                && Equals(field1.Comment, field2.Comment)
                && Equals(field1.DamageId, field2.DamageId)
                && Equals(field1.FileName, field2.FileName)
                && Equals(field1.FileSize, field2.FileSize)
                && Equals(field1.Guid, field2.Guid)
                && Equals(field1.ImageKey, field2.ImageKey);
        }

        /// <summary>
        /// The disabled flag and both the main and CC addresses must all agree.
        /// </summary>
        private static bool Equals(EntityFieldEmail field1, EntityFieldEmail field2)
        {
            return field1.Disabled == field2.Disabled
                && Equals(field1.Email, field2.Email)
                && Equals(field1.EmailCC, field2.EmailCC);

        }
        /// <summary>
        /// If only one side has a null Email, the signatures differ. Two null Emails pass on to the
        /// remaining checks, and two non-null Emails are compared through the matching Equals
        /// overload.
        /// </summary>
        private static bool Equals(EntityFieldSignature field1, EntityFieldSignature field2)
        {
            if (field1.Email == null 
                && field2.Email != null)
                return false;
            if (field2.Email == null 
                && field1.Email != null)
                return false;
            if(field1.Email != null && field2.Email != null
                && !Equals(field1.Email, field2.Email))
                    return false;

            // The remaining properties, including the encoded image and the capture date with its
            // offset, must all agree for the signatures to be equal.
            return field1.IsSignedOnBehalfOf == field2.IsSignedOnBehalfOf
                && Equals(field1.CaptureDate, field2.CaptureDate)
                && Equals(field1.CaptureDateOffset, field2.CaptureDateOffset)
                && Equals(field1.EncodedImage, field2.EncodedImage)
                && Equals(field1.PersonName, field2.PersonName)
                && Equals(field1.SignedForBy, field2.SignedForBy)
                && Equals(field1.RecordedDriverDetailsShown, field2.RecordedDriverDetailsShown);
        }
    }
}
