/* Stand-in for the native plug-in that the iOS player links in and the feedback device behind it.
   It drives no device: each entry point prints its name and the values it received, one line a call.
   Built by gcc into lib__Internal.so, which .NET loads for DllImport("__Internal"). */
#include <inttypes.h>
#include <stdio.h>

/* Arrays arrive with no length, so these say how many values are read. */
#define AXIS_COUNT 3
#define MOTOR_COUNT 2

static void print_floats(const float *values, int count)
{
    printf("[");
    for (int i = 0; i < count; i++)
        printf(i ? ", %g" : "%g", values[i]);
    printf("]");
}

void _setPoseState(int player, float x, float y, float z, float yaw, float roll, float pitch)
{
    printf("_setPoseState(%d, %g, %g, %g, %g, %g, %g)\n", player, x, y, z, yaw, roll, pitch);
    fflush(stdout);
}

void _startEvent(int player, int id, float strength)
{
    printf("_startEvent(%d, %d, %g)\n", player, id, strength);
    fflush(stdout);
}

void _startEventAxis(int player, int id, const float *axis, float strength)
{
    printf("_startEventAxis(%d, %d, ", player, id);
    print_floats(axis, AXIS_COUNT);
    printf(", %g)\n", strength);
    fflush(stdout);
}

void _setSpeed(int player, float speed, float gspeed)
{
    printf("_setSpeed(%d, %g, %g)\n", player, speed, gspeed);
    fflush(stdout);
}

void _setSpeeds(int player, const float *speed, const float *gspeed)
{
    printf("_setSpeeds(%d, ", player);
    print_floats(speed, MOTOR_COUNT);
    printf(", ");
    print_floats(gspeed, MOTOR_COUNT);
    printf(")\n");
    fflush(stdout);
}

void _stopMotor(int player, int pos)
{
    printf("_stopMotor(%d, %d)\n", player, pos);
    fflush(stdout);
}

void _startMotor(int player, int pos, int64_t duration)
{
    printf("_startMotor(%d, %d, %" PRId64 ")\n", player, pos, duration);
    fflush(stdout);
}

void _endEvent(int player, int id)
{
    printf("_endEvent(%d, %d)\n", player, id);
    fflush(stdout);
}

void _syncFeedbackOnce(void)
{
    printf("_syncFeedbackOnce()\n");
    fflush(stdout);
}
