/*
 * Enumerations of user profile attributes: connection type, education, ethnicity, gender, marital
 * status and sexual orientation. They hold only named values and no behaviour.
 */
namespace FyberPlugin
{
    public enum UserConnection
    {
        wifi,
        /// <summary>
        /// Values follow declaration order, so wifi is 0 and three_g is 1.
        /// </summary>
        three_g,
    }

    public enum UserEducation
    {
        other,
        none,
        high_school,
        in_college,
        some_college,
        associates,
        bachelors,
        masters,
        doctorate,
    }

    public enum UserEthnicity
    {
        asian,
        black,
        hispanic,
        indian,
        middle_eastern,
        native_american,
        pacific_islander,
        white,
        other,
    }

    public enum UserGender
    {
        male,
        female,
        other,
    }

    public enum UserMaritalStatus
    {
        single,
        relationship,
        married,
        divorced,
        engaged,
    }

    public enum UserSexualOrientation
    {
        straight,
        bisexual,
        gay,
        unknown,
    }
}
